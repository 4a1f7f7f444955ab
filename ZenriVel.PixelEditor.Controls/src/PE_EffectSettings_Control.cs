/*
 * Keeps a six-button palette panel and one parameter page per effect in step with an external
 * effect generator and its buffer. Setting EffectGenerator builds the pages in the combo's item
 * order and subscribes to buffer changes. Edits flow from the panel into the buffer through
 * UI2Palette, which runs on colour changes, mode switches, drag reorders and buffer changes. Data
 * flows back through Palette2UI, which runs on UpdateUI and palette load. The combo and the tab
 * control share one index, so the page order must match the item order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using ZenriVel.PixelEditor.Effects;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor.Controls
{
    public partial class PE_EffectSettings_Control : UserControl
    {
        /// <summary>
        /// Set to false only while Palette2UI runs. ColorButton_ColorChanged and the mode handlers
        /// skip UI2Palette while it is false, so a half-loaded panel is not written back over the
        /// buffer if a button property set raises ColorChanged.
        /// </summary>
        bool m_AllowColorChangeEvents = true;

        public PE_EffectSettings_Control()
        {
            InitializeComponent();

            // The designer sets Sorted, so Items holds the names in sorted order, and the
            // EffectGenerator setter builds its pages in that same order.
            comboBoxEffectName.Items.AddRange(rgbEffectsClass.GetEffectNames());

        }

        rgbEffectsClass m_effectGenerator = null;
        /// <summary>
        /// A null value is only stored: pages and handlers stay as they were. A non-null value
        /// rebuilds every page and adds a BufferChanged handler.
        /// </summary>
        public rgbEffectsClass EffectGenerator
        {
            get { return m_effectGenerator; }
            set
            {
                m_effectGenerator = value;
                if (m_effectGenerator == null)
                    return;

                // Clearing first makes page j match combo item j, which
                // comboBoxEffectName_SelectionChangeCommitted and UpdateUI rely on.
                tabControl1.TabPages.Clear();

                for (int j = 0; j < comboBoxEffectName.Items.Count; j++)
                {
                    TabPage p = new TabPage();

                    p.AutoScroll = true;
                    p.Margin = new Padding(0);

                    // Each effect is started in turn so it becomes CurrentEffectObj and can add
                    // its controls to page p. After the loop, the last name in the list is the
                    // current effect.
                    m_effectGenerator.StartEffect(comboBoxEffectName.Items[j].ToString(), 0, 0);
                    m_effectGenerator.CurrentEffectObj.ResetParms();
                    m_effectGenerator.CurrentEffectObj.AddEffectControls(p, tabControl1.Width - 30, 0,0);
                    tabControl1.TabPages.Add(p);

                    m_effectGenerator.CurrentEffectObj.OnPropertiesUpdated(EventArgs.Empty);
                }

                // Brings every button's split display into line with the mode item that is checked
                // now.
                UpdatePaletteSplit();


                m_effectGenerator.BufferChanged += new EventHandler(HandleBufferChanged);
            }
        }

        void HandleBufferChanged(object sender, EventArgs e)
        {
            UI2Palette();
        }


        /// <summary>
        /// Rebuilds the buffer palette in the buttons' current visual order, not their designer
        /// order. For example, after ColorButton3 is dragged to the front, its colours become
        /// buffer entry 0.
        /// </summary>
        void UI2Palette()
        {
            if (m_effectGenerator == null || m_effectGenerator.buffer == null)
                return;

            m_effectGenerator.buffer.ClearPalette();

            for (int i = 0; i < flowLayoutPanelPalette.Controls.Count; i++)
            {
                PE_ColorButton_Control ctrl = (PE_ColorButton_Control)flowLayoutPanelPalette.Controls[i];
                m_effectGenerator.buffer.AddPaletteEntry(ctrl.ButtonStartColor, ctrl.ButtonEndColor, ctrl.Checked);
            }


            m_effectGenerator.buffer.StartEndColors = startEndColorsToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Copies buffer entry i into button i. When GetPaletteEntry returns false, that button
        /// keeps its old colours, so a buffer with only 4 entries leaves the last two buttons
        /// unchanged.
        /// </summary>
        void Palette2UI()
        {
            if (m_effectGenerator == null || m_effectGenerator.buffer == null)
                return;


            //Set the flag indicating we are loading the buffer pallettes into the UI so no events get fired.
            m_AllowColorChangeEvents = false;


            for (int i = 0; i < flowLayoutPanelPalette.Controls.Count; i++)
            {
                Color cStart, cEnd;
                bool bSel;

                PE_ColorButton_Control ctrl = (PE_ColorButton_Control)flowLayoutPanelPalette.Controls[i];

                if (m_effectGenerator.buffer.GetPaletteEntry(i, out cStart, out cEnd, out bSel) == true)
                {
                    ctrl.ButtonStartColor = cStart;
                    ctrl.ButtonEndColor = cEnd;
                    ctrl.Checked = bSel;
                }
            }

            // Both items are set from one flag, so exactly one of them ends up checked.
            unicolorToolStripMenuItem.Checked = !m_effectGenerator.buffer.StartEndColors;
            startEndColorsToolStripMenuItem.Checked = m_effectGenerator.buffer.StartEndColors;

            UpdatePaletteSplit();

            //Clear the flag indicating we are done loading the buffer pallettes into the UI so events get fired.
            m_AllowColorChangeEvents = true;
        }

        private void EnablePalette(bool enabled)
        {
            // The chained assignment gives the panel's visibility and both drop-downs the same
            // value.
            flowLayoutPanelPalette.Visible = toolStripDropDownButtonPaletteAction.Enabled = toolStripDropDownButtonPaletteMode.Enabled = enabled;
        }


        /// <summary>
        /// There is no null check here, so EffectGenerator must be set before this is called. It
        /// selects the page, enables the palette only for effects that use at least one colour, and
        /// then loads the buffer palette into the buttons.
        /// </summary>
        public void UpdateUI()
        {
            comboBoxEffectName.Text = m_effectGenerator.CurrentEffectName;
            tabControl1.SelectedIndex = comboBoxEffectName.SelectedIndex;
            // Mono hides the page left only on a TabControl that is shown, so the others are hidden here.
            foreach (TabPage page in tabControl1.TabPages)
                if (page != tabControl1.SelectedTab) page.Hide();

            EnablePalette(m_effectGenerator.CurrentEffectObj.MaxColorsUsed > 0);

            m_effectGenerator.CurrentEffectObj.OnPropertiesUpdated(EventArgs.Empty);

            Palette2UI();
        }

        private void ColorButton_ColorChanged(object sender, EventArgs e)
        {
            if (m_AllowColorChangeEvents == true)
                UI2Palette();
        }

        /// <summary>
        /// SelectionChangeCommitted is raised only by a user pick, not by the Text assignment in
        /// UpdateUI, so only a user pick restarts the effect here.
        /// </summary>
        private void comboBoxEffectName_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (comboBoxEffectName.SelectedIndex >= 0)
            {
                tabControl1.SelectedIndex = comboBoxEffectName.SelectedIndex;


                if (m_effectGenerator != null && m_effectGenerator.buffer != null)
                {
                    m_effectGenerator.StartEffect(comboBoxEffectName.Text, 0L, 100L);

                    EnablePalette(m_effectGenerator.CurrentEffectObj.MaxColorsUsed > 0);
                }
            }
        }


        public bool IsNone
        {
            // This is a case-sensitive comparison with the displayed effect name.
            get { return comboBoxEffectName.Text == "none"; }
        }

        /// <summary>
        /// Cancelling the dialog or getting an empty string leaves the buffer untouched. Otherwise
        /// the buffer is parsed from the string and then pushed to the buttons.
        /// </summary>
        private void loadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sPalette;
            using (FormPaletteSelect form = new FormPaletteSelect())
            {
                form.StartPosition = FormStartPosition.CenterParent;

                if (form.ShowDialog(this) == DialogResult.Cancel)
                    return;

                sPalette = form.GetSelectedPaletteString();
            }

            if (string.IsNullOrEmpty(sPalette) == true)
                return;

            m_effectGenerator.buffer.String2Palette(sPalette);

            Palette2UI();
        }

        /// <summary>
        /// Asks again until a name that is not blank is given or the user cancels. The favourite is
        /// a new PaletteClass filled from the buffer's string form and named with the trimmed
        /// input, and any exception from adding it is shown in a message box.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sName;

            do
            {
                if (InputBox.ShowDialog("Save Palette", "Enter name for palette:", out sName) == DialogResult.Cancel)
                    return;
            }
            while (string.IsNullOrEmpty(sName) || sName.Trim().Length == 0);

            PaletteClass favorite = new PaletteClass();

            favorite.String2Palette(m_effectGenerator.buffer.Palette2String());

            favorite.Name = sName.Trim();

            try
            {
                SharedObjects.palettes.Add(favorite);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Error Saving Palette");
            }

        }

        private void UpdatePaletteSplit()
        {
            for (int i = 0; i < flowLayoutPanelPalette.Controls.Count; i++)
            {
                PE_ColorButton_Control ctrl = (PE_ColorButton_Control)flowLayoutPanelPalette.Controls[i];
                ctrl.ShowSplitColors = startEndColorsToolStripMenuItem.Checked;
            }
        }

        /// <summary>
        /// CheckOnClick has already toggled this item, so the other item is set to the opposite and
        /// the pair stays mutually exclusive. Clicking a checked item therefore switches the mode.
        /// </summary>
        private void unicolorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startEndColorsToolStripMenuItem.Checked = !unicolorToolStripMenuItem.Checked;

            UpdatePaletteSplit();

            if (m_AllowColorChangeEvents == true)
                UI2Palette();
        }

        /// <summary>
        /// This mirrors unicolorToolStripMenuItem_Click with the roles swapped.
        /// </summary>
        private void startEndColorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            unicolorToolStripMenuItem.Checked = !startEndColorsToolStripMenuItem.Checked;

            UpdatePaletteSplit();

            if (m_AllowColorChangeEvents == true)
                UI2Palette();
        }

        /// <summary>
        /// Drop coordinates are in screen space, so they are converted to panel client space first.
        /// A drop on a gap gives a null child and an IndexOf of -1, and SetChildIndex then moves
        /// the button to the end. Dropping ColorButton4 onto the button at index 1 shifts indexes 1
        /// to 3 one place right.
        /// </summary>
        private void flowLayoutPanelPalette_DragDrop(object sender, DragEventArgs e)
        {
            // Determine where to drop the color button.
            Point clientPoint = flowLayoutPanelPalette.PointToClient(new
                Point(e.X, e.Y));

            Control ctrlDest = flowLayoutPanelPalette.GetChildAtPoint(clientPoint);

            int indexDest = flowLayoutPanelPalette.Controls.IndexOf(ctrlDest);

            // Get the dragged color button and move it to the drop position.
            PE_ColorButton_Control ctrlSource = (PE_ColorButton_Control)e.Data.GetData(
                typeof(PE_ColorButton_Control));

             flowLayoutPanelPalette.Controls.SetChildIndex(ctrlSource, indexDest);

             UI2Palette();

        }

        /// <summary>
        /// Every mouse-down starts a drag, and DoDragDrop blocks until the drop completes or is
        /// cancelled.
        /// </summary>
        private void ColorButton_MouseDown(object sender, MouseEventArgs e)
        {
            PE_ColorButton_Control ctrl = (PE_ColorButton_Control)sender;

            ctrl.DoDragDrop(ctrl, DragDropEffects.Move);
        }

        /// <summary>
        /// Move is allowed only for a colour button whose Parent is this panel, so buttons from
        /// another panel are refused.
        /// </summary>
        private void flowLayoutPanelPalette_DragEnter(object sender, DragEventArgs e)
        {
            // See if the data includes a color button.
            if (e.Data.GetDataPresent(typeof(PE_ColorButton_Control)))
            {
                // Only allow moving buttons that belong to this panel.
                PE_ColorButton_Control ctrl1 = (PE_ColorButton_Control)e.Data.GetData(typeof(PE_ColorButton_Control));

                if (ctrl1 != null && ctrl1.Parent == sender)
                {
                    e.Effect = DragDropEffects.Move;
                    return;
                }
            }

            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// The dialog result is ignored, and the buttons are not reloaded afterwards.
        /// </summary>
        private void managePalettesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (FormPaletteManagement dlg = new FormPaletteManagement())
            {
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.ShowDialog(this);
            }

        }

    }
}
