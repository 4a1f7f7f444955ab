namespace ZenriVel.PixelEditor.Core
{
    // DO and Undo can be done many ways.   Some operations might not affect the state directly, bnut might only affect the selection.
    // so for those, we define undo and redo funcs that take a undo group.  For direct things like mesh moves, we might be able to use the delegate
    /// <summary>
    /// Takes an undo and undoes it.  Passed to the undo record, so callers can tell their undo record the routine how to undo it's current set of derived data.
    /// </summary>
    /// <typeparam name="T">Undo type.</typeparam>
    /// <param name="undoData">Undo data.</param>
    public delegate void UndoRedoOperation<T>(T undoData);


    /// <summary>
    /// Interface for an undo/redo record.
    /// </summary>
    public interface IUndoRedoRecord
    {
        /// <summary>
        /// This is the core Undo/Redo method.  The same call can be made to execute the Undo, then to execute a Redo.  The record keeps track of it's state for you.
        /// </summary>
        void Execute();
        /// <summary>
        /// Display name for the undo list.
        /// </summary>
        string Name { get; }

    }
}
