/*
 * Covers the prop dialog, Preview Design's Format and Undo/Redo, and the Tree 270 shape. The
 * dialog test writes the defaults into a prop, then loads a fully set prop into the form and reads
 * it back into a fresh one. The alignment test builds a preview with two arches in one group,
 * aligns their middles from the groups view, then undoes and redoes the move. The tree test
 * compares screen positions of bottom nodes across columns with the Near comparer.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using ZenriVel.DotNetShared;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor.Tests
{
    /// <summary>
    /// The prop dialog, Format and Undo/Redo in Preview Design.
    /// </summary>
    public class PreviewDesignTests
    {
        [Fact]
        public void PropDialogFillsAPropAndReadsItBack()
        {
            TestSetup.Settings();
            using (FormPropDialog dialog = new FormPropDialog())
            {
                // With defaults in the form, an empty prop comes out as an RGB vertical matrix of
                // 16 by 50 starting Bottom Left, with 16 ';'-separated channel-grid entries.
                dialog.SetDefaults();
                PropClass matrix = new PropClass();
                dialog.Form2Object(matrix);
                Assert.Equal(new object[] { PropStringType.RGB, "Matrix-Vertical", 16, 50, "Bottom Left", 16 },
                    new object[] { matrix.StringType, matrix.Shape, matrix.Parm1, matrix.Parm2, matrix.StartLocation, matrix.ChannelGrid.Split(';').Length });

                // Every field is set away from its default, so a field the dialog drops or
                // confuses would fail the comparison below.
                PropClass arch = new PropClass { Name = "Arch 1", StringType = PropStringType.Traditional, TraditionalType = PropTraditionalType.Channel_per_color,
                    TraditionalColors = "Blue,Red", Shape = "Arch", Parm1 = 2, Parm2 = 12, StartLocation = "Right", DeviceType = RALLEREXDeviceType.RALLEREX,
                    ChannelGrid = "Regular,1,1;Regular,2,9", DimmingCurveName = "Gamma 2.2", PreviewBulbSize = 4 };
                // Init computes NodeCount, which the fresh prop must then match from the form's
                // values alone.
                arch.Init();
                dialog.Object2Form(arch);
                PropClass back = new PropClass();
                dialog.Form2Object(back);
                Assert.Equal(new object[] { "Arch 1", PropStringType.Traditional, PropTraditionalType.Channel_per_color, "Blue,Red", "Arch", 2, 12, "Right",
                    RALLEREXDeviceType.RALLEREX, "Regular,1,1;Regular,2,9", "Gamma 2.2", 4, arch.NodeCount },
                    new object[] { back.Name, back.StringType, back.TraditionalType, back.TraditionalColors, back.Shape, back.Parm1, back.Parm2, back.StartLocation,
                    back.DeviceType, back.ChannelGrid, back.DimmingCurveName, back.PreviewBulbSize, back.NodeCount });

                // The result is set to OK first; the assertion after the click shows that the save
                // handler kept it.
                dialog.DialogResult = DialogResult.OK;
                Ui.NoModal(() => Ui.Call(dialog, "buttonSave_Click", null, EventArgs.Empty));   // a whole prop: no refusal
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
        }

        [Fact]
        public void AlignMiddlesOfAGroupsPropsThenUndoAndRedo()
        {
            TestSetup.Settings();
            // A random name keeps this preview apart from any made by other tests.
            PreviewClass preview = SharedObjects.previews.FindById(SharedObjects.AddPreview(Guid.NewGuid().ToString()));
            PropClass low = TestSetup.AddProp(preview, "Low", "Arch"), high = TestSetup.AddProp(preview, "High", "Arch");
            low.SetOffset(new PointF(-0.4f, 0.2f));
            high.SetOffset(new PointF(0.4f, 0.6f));
            PropGroup group = new PropGroup { Name = "Arches" };
            group.AddProp(low);
            group.AddProp(high);
            preview.propGroups.Add(group);
            // The original centres are captured before aligning; Undo must restore these exact
            // values and Redo the average.
            float lowY = low.CenterY, highY = high.CenterY, middle = (lowY + highY) / 2;
            Assert.True(Math.Abs(lowY + highY - middle) > 0.1);   // a divisor of one list item would miss

            using (FormPreviewDesign design = new FormPreviewDesign())
            {
                design.SetPreview(preview);
                design.Show();
                Ui.Get<ToolStripMenuItem>(design, "groupsToolStripMenuItem").PerformClick();
                // Selects the first entry of the groups list before the align command runs.
                Ui.Get<ListBox>(design, "listBoxProps").SetSelected(0, true);
                Ui.NoModal(() => Ui.Call(design, "toolStripMenuItemAlignMiddles_Click", null, EventArgs.Empty));   // the Format menu, hidden in this view
                Assert.Equal(new[] { middle, middle }, new[] { low.CenterY, high.CenterY }, new Near());

                Ui.Get<ToolStripButton>(design, "toolStripButtonUndo").PerformClick();
                Assert.Equal(new[] { lowY, highY }, new[] { low.CenterY, high.CenterY }, new Near());
                Ui.Get<ToolStripButton>(design, "toolStripButtonRedo").PerformClick();
                Assert.Equal(new[] { middle, middle }, new[] { low.CenterY, high.CenterY }, new Near());
            }
        }

        [Fact]
        public void Tree270SpreadsItsColumnsOverThreeQuartersOfACircle()
        {
            // Four columns of 10 RGB nodes take 30 channels each, so the grid's columns start at
            // channels 1, 31, 61 and 91.
            PropClass tree = new PropClass { Name = "Tree", Shape = "Tree 270", Parm1 = 4, Parm2 = 10, Parm3 = 0,
                StringType = PropStringType.RGB, ChannelGrid = "Regular,1,1;Regular,1,31;Regular,1,61;Regular,1,91", StartLocation = "Bottom Left" };
            tree.Init();
            // columns 90 degrees apart from -135: the outer one stands straight behind its neighbour
            Func<int, float> x = column => tree.NodeList.Single(n => n.BufferX == column && n.BufferY == 0).ScreenCoords[0].ScreenX;
            Assert.Equal(x(1), x(0), new Near());
            Assert.Equal(x(2), x(3), new Near());
        }

        /// <summary>
        /// Compares floats within 1e-4. The constant hash leaves every match to Equals; these tests
        /// use it only for element-by-element Assert.Equal.
        /// </summary>
        private class Near : System.Collections.Generic.IEqualityComparer<float>
        {
            public bool Equals(float a, float b) { return Math.Abs(a - b) < 1e-4; }
            public int GetHashCode(float f) { return 0; }
        }
    }
}
