/*
 * Edits one PropClass in a dialog. Object2Form copies a prop into the controls, and Form2Object
 * copies them back, then rebuilds the prop with Init. When a layout control changes,
 * UpdateChannelRows builds a scratch PropClass from the fields, runs Init on it and resizes the
 * channel grid to match the strings or channels it gets. m_loading is set by Object2Form and by
 * the paste handler, and it holds off that recount until the form is whole. Save checks the name,
 * colours and addresses before it sets DialogResult to OK.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ZenriVel.DotNetShared;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor
{
    public partial class FormPropDialog : FormBase
    {
        /// <summary>
        /// Start locations for the default shapes. Index 0 is the SetDefaults start, and Window
        /// Frame pairs each corner with a turn.
        /// </summary>
        private static readonly string[] Corners = { "Bottom Left", "Bottom Right", "Top Left", "Top Right" };
        /// <summary>
        /// Turn suffixes that go into the start locations of Star, Wreath, Spokes and Window Frame,
        /// and that are the whole list for Lines-Closed Shape.
        /// </summary>
        private static readonly string[] Turns = { "CW", "CCW" };
        // Set until Object2Form has filled the form: the layout handlers wait for a whole form.
        private bool m_loading = true;
        /// <summary>
        /// The prop last given to Object2Form. Save finds the previews holding this very instance
        /// to check that names are unique, and skips that check while it is null.
        /// </summary>
        private PropClass m_prop;

        public FormPropDialog()
        {
            // The combos are filled here so that Object2Form can select its values in them.
            InitializeComponent();
            PopulateComboFromEnum(typeof(PropBulbShapes), comboBoxBulbShape);
            comboBoxShape.Items.AddRange(PropClass.PredefinedShapes);
            comboBoxDevice.Items.AddRange(new object[] { RALLEREXDeviceType.None, RALLEREXDeviceType.RALLEREX, RALLEREXDeviceType.DMX });
            ColumnNetwork.Items.AddRange(new SESequenceClass().RallerexNetNames);
            // A stored bulb size above PropClass.MaxBulbSize is clamped down to it by SetValue
            // when loaded.
            numericUpDownPreviewBulbSize.Maximum = numericUpDownEffectBulbSize.Maximum = PropClass.MaxBulbSize;
            comboBoxDimmingCurve.Items.AddRange(DimmingCurveCollection.Names.ToArray());
            // Sizes the custom grid from the starting width and height. Its recount returns at
            // once because m_loading starts true.
            numericUpDownCustomSize_ValueChanged(this, EventArgs.Empty);
        }

        public string PropName
        {
            // Trimmed, so the spaces around a name never reach the prop or the empty-name check.
            get { return textBoxName.Text.Trim(); }
        }

        public void SetDefaults()
        {
            // Every field not set here keeps its PropClass default; the shape is 16 strings of 50
            // lights, starting at Bottom Left.
            Object2Form(new PropClass
            {
                StringType = PropStringType.RGB,
                Shape = "Matrix-Vertical",
                Parm1 = 16,
                Parm2 = 50,
                StartLocation = Corners[0]
            });
        }

        public void Object2Form(PropClass prop)
        {
            m_prop = prop;
            // Each control set below can raise a handler that calls UpdateChannelRows; this flag
            // makes them skip it until the single recount at the end.
            m_loading = true;
            textBoxName.Text = prop.Name;
            textBoxComment.Text = prop.Comment;
            // Enum values are used as combo indexes, so the items must stay in enum order; the
            // same holds for the traditional type and bulb shape.
            comboBoxSequenceMethod.SelectedIndex = (int)prop.SequenceMethod;
            radioButtonRGB.Checked = prop.StringType == PropStringType.RGB;
            radioButtonDumbRGB.Checked = prop.StringType == PropStringType.DumbRGB;
            radioButtonTraditional.Checked = prop.StringType == PropStringType.Traditional;
            // Select falls back to the first item when the stored value is not in the list.
            Select(comboBoxRgbOrder, prop.RgbOrder);
            comboBoxTraditionalType.SelectedIndex = (int)prop.TraditionalType;
            // Checked colours move to the top in the prop's order, which is their channel order.
            int k = 0;
            // Example: list Red,Green,Blue,White and prop "Blue,Red". Blue (index 2) moves to 0
            // and is checked, k=1. Red, now at 1, is reinserted at 1 and checked, k=2.
            foreach (string color in (prop.TraditionalColors ?? string.Empty).Split(','))
            {
                int i = checkedListBoxColors.Items.IndexOf(color);
                // A name not in the list (index -1) or one already placed (index below k) is
                // skipped.
                if (i < k) continue;
                checkedListBoxColors.Items.RemoveAt(i);
                checkedListBoxColors.Items.Insert(k, color);
                checkedListBoxColors.SetItemChecked(k++, true);
            }
            buttonCustomColor.BackColor = prop.CustomBulbColor;
            comboBoxBulbShape.SelectedIndex = (int)prop.BulbShape;
            SetValue(numericUpDownPreviewBulbSize, prop.PreviewBulbSize);
            SetValue(numericUpDownEffectBulbSize, prop.EffectBulbSize);
            // An unknown curve name is added, so Form2Object keeps it rather than the first curve.
            if (!comboBoxDimmingCurve.Items.Contains(prop.DimmingCurveName))
                comboBoxDimmingCurve.Items.Add(prop.DimmingCurveName);
            Select(comboBoxDimmingCurve, prop.DimmingCurveName);

            tabControlShape.SelectedTab = prop.ShapeType == PropShapeType.Custom ? tabPageCustom : tabPagePredefined;
            // A new shape selection raises comboBoxShape_SelectedIndexChanged, which rebuilds the
            // start locations and the Parm3 minimum, so it must come before the parameters and
            // start location are set.
            Select(comboBoxShape, prop.Shape);
            SetValue(numericUpDownParm1, prop.Parm1);
            SetValue(numericUpDownParm2, prop.Parm2);
            SetValue(numericUpDownParm3, prop.Parm3);
            Select(comboBoxStartLocation, prop.StartLocation);
            SetValue(numericUpDownCustomWidth, prop.CustomWidth);
            SetValue(numericUpDownCustomHeight, prop.CustomHeight);
            string[] rows = (prop.CustomGrid ?? string.Empty).Split(';');
            // Bounded by both the stored text and the grid's present size: extra rows or cells are
            // dropped, and cells with no text keep their earlier value.
            for (int r = 0; r < rows.Length && r < dataGridViewCustom.RowCount; r++)
            {
                string[] cells = rows[r].Split(',');
                for (int c = 0; c < cells.Length && c < dataGridViewCustom.ColumnCount; c++)
                    dataGridViewCustom[c, r].Value = cells[c];
            }

            Select(comboBoxDevice, prop.DeviceType);
            SetValue(numericUpDownMaxChannels, prop.MaxChannels);
            checkBoxIndividualChannels.Checked = prop.IndividualChannels;
            // ChannelGrid entries are "network,unit,circuit" separated by ';'. Missing parts are
            // added as empty cells.
            dataGridViewChannels.Rows.Clear();
            if (!string.IsNullOrEmpty(prop.ChannelGrid))
            {
                foreach (string entry in prop.ChannelGrid.Split(';'))
                {
                    string[] parts = entry.Split(',');
                    // A network name not in the list would make the grid's combo cell fail.
                    dataGridViewChannels.Rows.Add(ColumnNetwork.Items.Contains(parts[0]) ? parts[0] : ColumnNetwork.Items[0],
                        parts.Length > 1 ? parts[1] : null, parts.Length > 2 ? parts[2] : null);
                }
            }
            // Cleared before the recount, which may add or trim rows so they match the shape just
            // loaded.
            m_loading = false;
            UpdateChannelRows();
        }

        public void Form2Object(PropClass prop)
        {
            // A new shape or shape type gets that shape's default proportions once it is built.
            bool reshaped = prop.ShapeType != ShapeType || prop.Shape != ShapeName;
            // Must follow the comparison above, since it overwrites ShapeType and Shape.
            Fields2Object(prop);
            prop.Name = PropName;
            prop.Comment = textBoxComment.Text;
            prop.ChannelGrid = GridText(dataGridViewChannels);
            // Runs after every field, the channel grid included, has been set.
            prop.Init();
            if (reshaped)
                prop.ResetSize();
        }

        private PropShapeType ShapeType
        {
            // The selected tab, not any field, decides the type.
            get { return tabControlShape.SelectedTab == tabPageCustom ? PropShapeType.Custom : PropShapeType.Predefined; }
        }

        private string ShapeName
        {
            // Custom shapes always store the name "Custom".
            get { return ShapeType == PropShapeType.Custom ? "Custom" : (string)comboBoxShape.SelectedItem; }
        }

        /// <summary>
        /// Every setting but the name, comment and channel grid, which Init needs to build the shape.
        /// </summary>
        private void Fields2Object(PropClass prop)
        {
            prop.SequenceMethod = (PropSequenceMethod)comboBoxSequenceMethod.SelectedIndex;
            prop.StringType = radioButtonRGB.Checked ? PropStringType.RGB : radioButtonDumbRGB.Checked ? PropStringType.DumbRGB : PropStringType.Traditional;
            prop.RgbOrder = (string)comboBoxRgbOrder.SelectedItem;
            prop.TraditionalType = (PropTraditionalType)comboBoxTraditionalType.SelectedIndex;
            // The custom colour first: setting the colours copies it into the colour list.
            prop.CustomBulbColor = buttonCustomColor.BackColor;
            // Checked items in list order, which Object2Form arranged as the channel order.
            prop.TraditionalColors = string.Join(",", checkedListBoxColors.CheckedItems.Cast<string>());
            prop.BulbShape = (PropBulbShapes)comboBoxBulbShape.SelectedIndex;
            prop.PreviewBulbSize = (int)numericUpDownPreviewBulbSize.Value;
            prop.EffectBulbSize = (int)numericUpDownEffectBulbSize.Value;
            prop.DimmingCurveName = (string)comboBoxDimmingCurve.SelectedItem;
            prop.ShapeType = ShapeType;
            prop.Shape = ShapeName;
            prop.Parm1 = (int)numericUpDownParm1.Value;
            prop.Parm2 = (int)numericUpDownParm2.Value;
            prop.Parm3 = (int)numericUpDownParm3.Value;
            prop.StartLocation = (string)comboBoxStartLocation.SelectedItem;
            // Width and height are read from the grid itself, which
            // numericUpDownCustomSize_ValueChanged sizes from the spinners.
            prop.CustomWidth = dataGridViewCustom.ColumnCount;
            prop.CustomHeight = dataGridViewCustom.RowCount;
            prop.CustomGrid = GridText(dataGridViewCustom);
            prop.DeviceType = (RALLEREXDeviceType)comboBoxDevice.SelectedItem;
            prop.MaxChannels = (int)numericUpDownMaxChannels.Value;
            prop.IndividualChannels = checkBoxIndividualChannels.Checked;
        }

        /// <summary>
        /// Rows joined by ';', cells by ',': the form of PropClass.CustomGrid and ChannelGrid.
        /// </summary>
        private static string GridText(DataGridView grid)
        {
            // A null cell turns into an empty string. Example: cells "1", null and " 3" give
            // "1,,3", and two rows give "1,,3;4,5,6".
            return string.Join(";", grid.Rows.Cast<DataGridViewRow>()
                .Select(row => string.Join(",", row.Cells.Cast<DataGridViewCell>().Select(cell => Convert.ToString(cell.Value).Trim()))));
        }

        private static void Select(ComboBox combo, object item)
        {
            // IndexOf gives -1 for an item not in the list, which Math.Max turns into 0, the first
            // item.
            combo.SelectedIndex = Math.Max(0, combo.Items.IndexOf(item));
        }

        private static void SetValue(NumericUpDown number, decimal value)
        {
            // Clamped to the spinner's range, since NumericUpDown.Value throws outside it.
            // Example: Maximum 10 and value 25 set 10.
            number.Value = Math.Max(number.Minimum, Math.Min(number.Maximum, value));
        }

        /// <summary>
        /// The channel grid gets one row for each string the shape builds, or one for each channel of
        /// each string: the count by which PropClass.Init tells the two apart. New rows repeat the
        /// network and unit above them.
        /// </summary>
        private void UpdateChannelRows()
        {
            if (m_loading) return;
            // A scratch prop, so the edited prop is untouched until Form2Object.
            var prop = new PropClass();
            Fields2Object(prop);
            prop.Init();
            // String numbers count from 0, so strings 0 to 15 give 16 rows; a shape with no nodes
            // gives 0.
            int rows = prop.NodeCount == 0 ? 0 : prop.NodeList.Max(node => node.StringNum) + 1;
            // Each string's row is split into one row per channel. Example: 16 strings with 3
            // channels each give 48 rows.
            if (checkBoxIndividualChannels.Checked || (prop.ShapeType == PropShapeType.Custom && prop.StringType == PropStringType.Traditional))
                rows *= prop.ChannelsPerNode();
            // Trims from the end, which keeps the addresses typed into the first rows.
            while (dataGridViewChannels.RowCount > rows)
                dataGridViewChannels.Rows.RemoveAt(rows);
            while (dataGridViewChannels.RowCount < rows)
            {
                int n = dataGridViewChannels.RowCount;
                // The first row gets the first network name and no unit. Later rows copy the
                // network and unit of the row above and leave the circuit empty.
                dataGridViewChannels.Rows.Add(n == 0 ? ColumnNetwork.Items[0] : dataGridViewChannels[0, n - 1].Value,
                    n == 0 ? null : dataGridViewChannels[1, n - 1].Value, null);
            }
            // Row headers count from 1.
            for (int i = 0; i < rows; i++)
                dataGridViewChannels.Rows[i].HeaderCell.Value = (i + 1).ToString();
        }

        private void Layout_Changed(object sender, EventArgs e)
        {
            // Does nothing while m_loading is set.
            UpdateChannelRows();
        }

        private void radioButtonStringType_CheckedChanged(object sender, EventArgs e)
        {
            // Only RGB uses an order, and only Traditional uses a type and colours; DumbRGB
            // enables neither.
            comboBoxRgbOrder.Enabled = radioButtonRGB.Checked;
            comboBoxTraditionalType.Enabled = checkedListBoxColors.Enabled = radioButtonTraditional.Checked;
            UpdateChannelRows();
        }

        /// <summary>
        /// BeginInvoke needs a window handle. Before the handle exists, the change is not counted
        /// here, and Object2Form's own recount covers loading.
        /// </summary>
        private void checkedListBoxColors_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // The list changes after this event, so the rows are counted once it has.
            if (IsHandleCreated)
                BeginInvoke(new Action(UpdateChannelRows));
        }

        private void buttonCustomColor_Click(object sender, EventArgs e)
        {
            using (var dialog = new ColorDialog { Color = buttonCustomColor.BackColor })
            {
                // Cancel leaves the colour as it was.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    buttonCustomColor.BackColor = dialog.Color;
            }
        }

        /// <summary>
        /// Shows the parameters the chosen shape uses, under its names for them, and the starting
        /// locations PropClass.Init reads for it.
        /// </summary>
        private void comboBoxShape_SelectedIndexChanged(object sender, EventArgs e)
        {
            string shape = (string)comboBoxShape.SelectedItem;
            // A null name hides that parameter's label and spinner.
            string[] parms = { "Number of strings", "Lights per string", "Folds per string" };
            string[] starts = Corners;
            // Shapes not listed, such as the matrices, keep three parameters and the four corners.
            switch (shape)
            {
                case "Arch":
                    parms[2] = null;
                    starts = new[] { "Left", "Right" };
                    break;
                case "Firestick":
                    parms[2] = null;
                    starts = new[] { "Bottom", "Top" };
                    break;
                case "Bulbs":
                case "Lines-Connected":
                case "Lines-Unconnected":
                case "Lines-Closed Shape":
                    // Bulbs uses only Parm1, and the line shapes use Parm1 and Parm2.
                    parms = shape == "Bulbs" ? new[] { "Number of bulbs", null, null } : new[] { "Number of lines", "Total lights", null };
                    starts = shape == "Lines-Closed Shape" ? Turns : new[] { "Left", "Right", "Top", "Bottom" };
                    break;
                case "Star":
                    parms[2] = "Points";
                    // Gives Top-CW, Top-CCW, Bottom-CW and Bottom-CCW.
                    starts = (from s in new[] { "Top", "Bottom" } from t in Turns select s + "-" + t).ToArray();
                    break;
                case "Wreath":
                case "Spokes":
                    parms = shape == "Wreath" ? new[] { "Number of strings", "Lights per string", "Rings" } : new[] { "Number of spokes", "Lights per spoke", null };
                    // 4 sides × 2 rings × 2 turns give 16 starts, such as "Top-Outside-CW".
                    starts = (from s in new[] { "Top", "Right", "Bottom", "Left" } from o in new[] { "Outside", "Inside" }
                              from t in Turns select s + "-" + o + "-" + t).ToArray();
                    break;
                case "Window Frame":
                    parms = new[] { "Lights along the bottom", "Lights on each side", "Lights along the top" };
                    // 4 corners × 2 turns give 8 starts, such as "Bottom Left-CW".
                    starts = (from s in Corners from t in Turns select s + "-" + t).ToArray();
                    break;
            }
            Label[] labels = { labelParm1, labelParm2, labelParm3 };
            NumericUpDown[] numbers = { numericUpDownParm1, numericUpDownParm2, numericUpDownParm3 };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Text = parms[i];
                labels[i].Visible = numbers[i].Visible = parms[i] != null;
            }
            // Bulbs are built only while Parm2 is 1 or more, a wreath with a ring, a star with 2 points.
            if (shape == "Bulbs")
                numericUpDownParm2.Value = 1;
            // When the new minimum is above the spinner's value, NumericUpDown raises the value to
            // it.
            numericUpDownParm3.Minimum = shape == "Star" ? 2 : shape == "Wreath" ? 1 : 0;
            // The earlier start is lost here; Object2Form selects the stored one after it selects
            // the shape.
            comboBoxStartLocation.Items.Clear();
            comboBoxStartLocation.Items.AddRange(starts);
            comboBoxStartLocation.SelectedIndex = 0;
            UpdateChannelRows();
        }

        private void numericUpDownCustomSize_ValueChanged(object sender, EventArgs e)
        {
            // Shrinking the width or height drops the cells outside the new size.
            dataGridViewCustom.ColumnCount = (int)numericUpDownCustomWidth.Value;
            dataGridViewCustom.RowCount = (int)numericUpDownCustomHeight.Value;
            foreach (DataGridViewColumn column in dataGridViewCustom.Columns)
            {
                column.Width = 32;
                column.HeaderText = (column.Index + 1).ToString();
                // Not sortable, so a header click cannot reorder the rows of the layout.
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            UpdateChannelRows();
        }

        /// <summary>
        /// Ctrl+V pastes cells copied from a spreadsheet (tab-separated lines) at the current cell,
        /// widening the grid as needed. Taken here, as Mono hands the grid's keys to a cell editor.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Other keys, other controls and a clipboard without text go to the base handling.
            if (keyData != (Keys.Control | Keys.V) || !dataGridViewCustom.ContainsFocus || !Clipboard.ContainsText())
                return base.ProcessCmdKey(ref msg, keyData);
            // Commits any open cell edit first.
            dataGridViewCustom.EndEdit();
            // The trailing line break is trimmed so that it adds no empty row, and each line's
            // '\r' is removed below. Example: "1\t2\r\n3\t4\r\n" gives 2 lines of 2 cells.
            string[] lines = Clipboard.GetText().TrimEnd('\r', '\n').Split('\n');
            DataGridViewCell start = dataGridViewCustom.CurrentCell;
            int row0 = start == null ? 0 : start.RowIndex, col0 = start == null ? 0 : start.ColumnIndex;
            // Keeps the size handlers from recounting the rows on each resize; there is one
            // recount at the end.
            m_loading = true;
            // The grid only grows, up to the spinners' maximum, and the loops below drop what
            // still does not fit. Example: pasting 3 lines of 4 cells at row 2, column 1 of a 4×4
            // grid makes it 5×5.
            SetValue(numericUpDownCustomHeight, Math.Max(dataGridViewCustom.RowCount, row0 + lines.Length));
            SetValue(numericUpDownCustomWidth, Math.Max(dataGridViewCustom.ColumnCount, col0 + lines.Max(l => l.Split('\t').Length)));
            for (int r = 0; r < lines.Length && row0 + r < dataGridViewCustom.RowCount; r++)
            {
                string[] cells = lines[r].TrimEnd('\r').Split('\t');
                for (int c = 0; c < cells.Length && col0 + c < dataGridViewCustom.ColumnCount; c++)
                    dataGridViewCustom[col0 + c, row0 + r].Value = cells[c];
            }
            m_loading = false;
            UpdateChannelRows();
            // True marks the key as handled.
            return true;
        }

        private void comboBoxDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            var device = (RALLEREXDeviceType)comboBoxDevice.SelectedItem;
            // Network names are shown only for RALLEREX devices.
            ColumnNetwork.Visible = device == RALLEREXDeviceType.RALLEREX;
            ColumnUnit.HeaderText = device == RALLEREXDeviceType.DMX ? "Universe" : "Unit (hex)";
            ColumnCircuit.HeaderText = device == RALLEREXDeviceType.DMX ? "Channel" : "Circuit";
            // With no device, the addresses and channel limit are not used.
            dataGridViewChannels.Enabled = numericUpDownMaxChannels.Enabled = device != RALLEREXDeviceType.None;
            // Without a device the rows only count the strings; Init would still read their circuits.
            if (device == RALLEREXDeviceType.None)
                foreach (DataGridViewRow row in dataGridViewChannels.Rows)
                    row.Cells[1].Value = row.Cells[2].Value = null;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Commits open edits so that the checks read what was typed.
            dataGridViewCustom.EndEdit();
            dataGridViewChannels.EndEdit();
            string message = null;
            Control control = null;
            var device = (RALLEREXDeviceType)comboBoxDevice.SelectedItem;
            // Checks run in order and the first failure wins; its control gets the focus.
            if (PropName.Length == 0)
            {
                message = "Prop name is required.";
                control = textBoxName;
            }
            else if (m_prop != null && SharedObjects.previews.ObjecList().Any(p => p.props.FindById(m_prop.id) == m_prop && (p.props.FindByName(PropName) ?? m_prop) != m_prop))
            {
                message = "Another prop of the preview is named \"" + PropName + "\" (names must be unique).";
                control = textBoxName;
            }
            else if (radioButtonTraditional.Checked && checkedListBoxColors.CheckedItems.Count == 0)
            {
                message = "Check the color (or colors) of the lights.";
                control = checkedListBoxColors;
            }
            else if (device != RALLEREXDeviceType.None && dataGridViewChannels.Rows.Cast<DataGridViewRow>().Any(row => !ValidAddress(device, row)))
            {
                message = device == RALLEREXDeviceType.DMX ? "Enter the universe and channel of every row." : "Enter the unit (hex) and circuit of every row.";
                control = dataGridViewChannels;
            }
            // OK only when valid: Mono closes a dialog once a button has set its DialogResult.
            if (message == null)
                DialogResult = DialogResult.OK;
            else
            {
                // The dialog stays open, since DialogResult is left unset.
                MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                control.Focus();
            }
        }

        private static bool ValidAddress(RALLEREXDeviceType device, DataGridViewRow row)
        {
            int unit;
            short circuit;
            // A DMX universe is read as decimal. Other units are hex and must be below 256, so
            // "FF" (255) passes and "100" (256) fails.
            bool unitOk = device == RALLEREXDeviceType.DMX
                ? int.TryParse(Convert.ToString(row.Cells[1].Value), out unit)
                : int.TryParse(Convert.ToString(row.Cells[1].Value), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out unit) && unit < 256;
            // An empty cell fails to parse. Both numbers must be above 0, which puts a circuit
            // between 1 and 32767.
            return unitOk && unit > 0 && short.TryParse(Convert.ToString(row.Cells[2].Value), out circuit) && circuit > 0;
        }
    }
}
