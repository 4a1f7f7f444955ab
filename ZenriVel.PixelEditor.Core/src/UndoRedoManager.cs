/*
 * Keeps undo and redo history as two stacks of records, each pairing a delegate with its data and
 * a name. Undo and Redo pop a record and run it inside a transaction, so the inverses it pushes
 * are gathered and become one record on the opposite stack. The m_Undoing and m_Redoing flags are
 * set only while a record runs. They decide where a push goes and whether it clears the redo
 * history. Nested StartTransaction calls share one Transaction that counts its depth and pushes
 * itself once the outermost scope ends.
 */
using System;
using System.Collections.Generic;

namespace ZenriVel.PixelEditor.Core
{
    public delegate void UndoRedoStackStatusChangedHandler(bool hasItems);

    /// <summary>
    /// Undo and redo stacks. An operation pushes its inverse; one run by Undo lands on the redo
    /// stack, one run by Redo on the undo stack. Everything pushed inside one outermost
    /// transaction is a single step.
    /// </summary>
    public class UndoRedoManager
    {
        private readonly List<IUndoRedoRecord> m_UndoStack = new List<IUndoRedoRecord>();
        private readonly List<IUndoRedoRecord> m_RedoStack = new List<IUndoRedoRecord>();
        private Transaction m_Transaction;
        private bool m_Undoing, m_Redoing;

        public event UndoRedoStackStatusChangedHandler UndoStackStatusChanged;
        public event UndoRedoStackStatusChangedHandler RedoStackStatusChanged;

        public bool HasUndoOperations { get { return m_UndoStack.Count > 0; } }
        public bool HasRedoOperations { get { return m_RedoStack.Count > 0; } }

        public void Push<T>(UndoRedoOperation<T> operation, T undoData, string name)
        {
            Push(new Record<T>(operation, undoData, name));
        }

        private void Push(IUndoRedoRecord record)
        {
            // Inside an open transaction, records are collected instead of stacked, so the whole
            // group later counts as one step.
            if (m_Transaction != null)
            {
                m_Transaction.Records.Push(record);
            }
            else if (m_Undoing)
            {
                m_RedoStack.Push(record);
                FireRedoStackStatusChanged();
            }
            else
            {
                m_UndoStack.Push(record);
                FireUndoStackStatusChanged();
                // A new edit made outside Redo invalidates what could be redone. During Redo, the
                // inverses go to the undo stack, but the rest of the redo history must survive.
                if (!m_Redoing && m_RedoStack.Count > 0)
                {
                    m_RedoStack.Clear();
                    FireRedoStackStatusChanged();
                }
            }
        }

        public IDisposable StartTransaction(string name)
        {
            // Nested calls reuse the open transaction and only raise Depth. For example, two
            // nested starts give Depth 2, and only the second Dispose closes it.
            if (m_Transaction == null)
                m_Transaction = new Transaction(this, name);
            m_Transaction.Depth++;
            return m_Transaction;
        }

        public void Undo()
        {
            Execute(m_UndoStack, true);
            FireUndoStackStatusChanged();
        }

        public void Redo()
        {
            Execute(m_RedoStack, false);
            FireRedoStackStatusChanged();
        }

        private void Execute(List<IUndoRedoRecord> stack, bool undo)
        {
            IUndoRedoRecord record = stack.Pop();
            m_Undoing = undo;
            m_Redoing = !undo;
            // The transaction is disposed inside the try, while the flag is still set, so its Push
            // sends the gathered group to the opposite stack. The finally resets both flags even
            // if the record throws.
            try
            {
                // the inverses pushed by the record form one step on the other stack
                using (StartTransaction(record.Name))
                    record.Execute();
            }
            finally
            {
                m_Undoing = m_Redoing = false;
            }
        }

        protected virtual void FireUndoStackStatusChanged()
        {
            if (UndoStackStatusChanged != null)
                UndoStackStatusChanged(HasUndoOperations);
        }

        protected virtual void FireRedoStackStatusChanged()
        {
            if (RedoStackStatusChanged != null)
                RedoStackStatusChanged(HasRedoOperations);
        }

        private class Record<T> : IUndoRedoRecord
        {
            private readonly UndoRedoOperation<T> m_Operation;
            private readonly T m_Data;
            public string Name { get; private set; }

            public Record(UndoRedoOperation<T> operation, T data, string name)
            {
                m_Operation = operation;
                m_Data = data;
                Name = name;
            }

            public void Execute() { m_Operation(m_Data); }
        }

        private class Transaction : IUndoRedoRecord, IDisposable
        {
            private readonly UndoRedoManager m_Manager;
            public readonly List<IUndoRedoRecord> Records = new List<IUndoRedoRecord>();
            public int Depth;
            public string Name { get; private set; }

            public Transaction(UndoRedoManager manager, string name)
            {
                m_Manager = manager;
                Name = name;
            }

            // the newest record is first, so the records are undone in reverse order
            public void Execute()
            {
                foreach (IUndoRedoRecord record in Records)
                    record.Execute();
            }

            public void Dispose()
            {
                // Inner scopes only lower the count. For example, Depth 2 becomes 1 and returns,
                // and the next Dispose takes it to 0 and closes.
                if (--Depth > 0)
                    return;
                // Cleared before Push, so Push stacks this transaction instead of adding it to its
                // own Records. A transaction with no records is dropped.
                m_Manager.m_Transaction = null;
                if (Records.Count > 0)
                    m_Manager.Push(this);
            }
        }
    }
}
