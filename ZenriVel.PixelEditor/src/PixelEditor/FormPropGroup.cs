/*
 * Edits a PropGroup in a dialog: items are added to the checklist with AddItem, Object2Form loads
 * an existing group's settings, and Form2Object writes the name, arrangement, preview resolution
 * factor and checked props back. The up and down buttons move the selected item while keeping its
 * check state, so list order becomes the order of props handed to the group.
 * SetOrderingInstructions keeps the hint text, arrow buttons and resolution slider in step with
 * the chosen arrangement. Save closes the dialog only after its checks pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor
{
    public partial class FormPropGroup : Form
    {
        public FormPropGroup()
        {
            InitializeComponent();
            // Save sets OK itself once the checks pass: Mono closes a dialog as soon as the
            // button sets its DialogResult, even when the Click handler puts None back.
            buttonSave.DialogResult = DialogResult.None;
        }

        public void Form2Object(PropGroup group)
        {
            group.Name = textBoxName.Text.Trim();
            // Preview is the fallback whenever neither stack button is checked.
            if (radioButtonH.Checked)
            {
                group.Arrangement = PropGroupArrangement.Horizontal;
            }
            else if (radioButtonV.Checked)
            {
                group.Arrangement = PropGroupArrangement.Vertical;
            }
            else
            {
                group.Arrangement = PropGroupArrangement.Preview;
            }
            group.PreviewResFactor = trackBarPreviewRes.Value;
            // Props arrive in list order, not the order they were checked.
            group.UpdateProps(GetCheckItems());
        }

        public void Object2Form(PropGroup group)
        {
            textBoxName.Text = group.Name;
            // An arrangement outside these three cases leaves the radio buttons as they were,
            // Horizontal by default.
            switch (group.Arrangement)
            {
                case PropGroupArrangement.Horizontal:
                    radioButtonH.Checked = true;
                    break;
                case PropGroupArrangement.Vertical:
                    radioButtonV.Checked = true;
                    break;
                case PropGroupArrangement.Preview:
                    radioButtonPreview.Checked = true;
                    break;
            }
            // The slider has Minimum 1 and the TrackBar default Maximum of 10, and an out-of-range
            // Value throws, so the stored factor is clamped: 0 becomes 1 and 25 becomes 10.
            trackBarPreviewRes.Value = Math.Max(trackBarPreviewRes.Minimum, Math.Min(trackBarPreviewRes.Maximum, group.PreviewResFactor));
            // Setting Checked from code does not raise the Click handlers, so the hint and enabled
            // states are refreshed here.
            SetOrderingInstructions();
        }


        public IEnumerable<PropClass> GetCheckItems()
        {
            // OfType skips any list entry that is not a PropClass.
            return checkedListBox1.CheckedItems.OfType<PropClass>();
        }

        public void AddItem(PropClass prop, bool isChecked)
        {
            checkedListBox1.Items.Add(prop, isChecked);
        }


        private void buttonUp_Click(object sender, EventArgs e)
        {
            int index = checkedListBox1.SelectedIndex;
            // Nothing selected (-1) or already at the top (0) means there is nothing to move.
            if (index <= 0)
                return;
            PropClass prop = (PropClass)checkedListBox1.Items[index];
            // The check state is read before removal because Insert adds the item unchecked; it is
            // restored after the move.
            bool isChecked = checkedListBox1.GetItemChecked(index); 
            checkedListBox1.Items.RemoveAt(index);
            checkedListBox1.Items.Insert(index - 1, prop);
            checkedListBox1.SetItemChecked(index - 1, isChecked);
            // Selection follows the item, so repeated clicks keep moving it: item 3 goes to 2,
            // then to 1.
            checkedListBox1.SelectedIndex = index - 1;
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            int index = checkedListBox1.SelectedIndex;
            // Nothing selected, or already the last item.
            if (index < 0 || index >= checkedListBox1.Items.Count - 1)
                return;
            PropClass prop = (PropClass)checkedListBox1.Items[index];
            bool isChecked = checkedListBox1.GetItemChecked(index); 
            checkedListBox1.Items.RemoveAt(index);
            checkedListBox1.Items.Insert(index + 1, prop);
            checkedListBox1.SetItemChecked(index + 1, isChecked);
            checkedListBox1.SelectedIndex = index + 1;
        }

        private void SetOrderingInstructions()
        {
            if (radioButtonH.Checked)
            {
                labelOrdering.Text = "Checked items\nshould be ordered\nleft to right";
            }
            else if (radioButtonV.Checked)
            {
                labelOrdering.Text = "Checked items\nshould be ordered\nbottom to top";
            }
            else
            {
                labelOrdering.Text = "Order does not\nmatter for a\nPreview group";
            }
            // Order is ignored for Preview, so the arrows are disabled there and the resolution
            // controls are enabled only there.
            buttonDown.Enabled = buttonUp.Enabled = !radioButtonPreview.Checked;
            labelLoRes.Enabled = labelHiRes.Enabled = trackBarPreviewRes.Enabled = radioButtonPreview.Checked;
        }

        private void radioButtonH_Click(object sender, EventArgs e)
        {
            SetOrderingInstructions();
        }

        private void radioButtonV_Click(object sender, EventArgs e)
        {
            SetOrderingInstructions();
        }

        private void radioButtonPreview_Click(object sender, EventArgs e)
        {
            SetOrderingInstructions();
        }

        private void FormPropGroup_Load(object sender, EventArgs e)
        {
            // Replaces the designer's placeholder text even if Object2Form was never called.
            SetOrderingInstructions();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (textBoxName.Text.Trim().Length == 0)
            {
                MessageBox.Show("Group name is required.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxName.Focus();
                return;
            }
            // Returning leaves DialogResult at None, so the dialog stays open for correction.
            if (checkedListBox1.CheckedItems.Count < 2)
            {
                MessageBox.Show("At least 2 items must be checked to create a group.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                checkedListBox1.Focus();
                return;
            }
            // Save is also the AcceptButton, so pressing Enter goes through the same checks.
            DialogResult = DialogResult.OK;
        }

        private void SetAllItems(bool value)
        {
            // An empty list leaves the loop with nothing to change.
            for (int i = 0; i < checkedListBox1.Items.Count; i++)
            {
                checkedListBox1.SetItemChecked(i, value);
            }
        }

        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            SetAllItems(true);
        }

        private void buttonClearAll_Click(object sender, EventArgs e)
        {
            SetAllItems(false);
        }
    }
}
