/*
 * Fills a checkable list with one row for each sequence prop that is a single prop with Sequence
 * Editor channels, and hands back the props the user checks. SetSequence must be called before the
 * dialog is shown. GetCheckedSeqProps reads the check marks afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// Lists the sequence's Pixel Editor props whose channels the Sequence Editor sequence holds,
    /// for the user to check the ones to migrate.
    /// </summary>
    public partial class FormSEChannelMigration : Form
    {
        public FormSEChannelMigration()
        {
            InitializeComponent();
        }

        public void SetSequence(SequenceClass seq)
        {
            foreach (SequencePropPE seqProp in seq.SeqPropList.OfType<SequencePropPE>())
            {
                // Anything other than a PropClass, such as a group, gives null here and gets no
                // row.
                PropClass prop = seqProp.PropOrGroup as PropClass;
                if (prop == null)
                    continue;
                int matchCount, eventCount;
                seq.GetSEMatchingCount(prop, out matchCount, out eventCount);
                // Props with no matching channel are left out.
                if (matchCount == 0)
                    continue;
                string[] columns = { prop.Name, matchCount.ToString(), eventCount.ToString(), string.Join(", ", seq.GetSEMismatches(prop)) };
                // Tag keeps the sequence prop for GetCheckedSeqProps to cast back.
                listViewProps.Items.Add(new ListViewItem(columns) { Tag = seqProp });
            }
        }

        public List<SequencePropPE> GetCheckedSeqProps()
        {
            // Returns an empty list when nothing is checked.
            return listViewProps.CheckedItems.Cast<ListViewItem>().Select(item => (SequencePropPE)item.Tag).ToList();
        }
    }
}
