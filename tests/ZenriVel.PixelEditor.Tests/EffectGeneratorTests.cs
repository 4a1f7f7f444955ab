using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using ZenriVel.PixelEditor.Controls;
using ZenriVel.DotNetShared;
using ZenriVel.PixelEditor.Core;
using ZenriVel.PixelEditor.Effects;

namespace ZenriVel.PixelEditor.Tests
{
    /// <summary>
    /// The Effect Generator's effect string, mix controls and favourites, and the palette
    /// panel (controls library) of each side.
    /// </summary>
    public class EffectGeneratorTests
    {
        private const string Palette = "FFFF0000,FF0000FF,0,FF0000FF,FF00FF00,1,1";   // the first colour unused
        private const string Bars = "bars:" + Palette + ":3,down,1,0";
        private const string Wash = "colorwash:FFFF0000,FFFF0000,1:full,full,none,1";

        [Fact]
        public void EffectStringRoundTripsThroughTheFormAndItsMixControls()
        {
            TestSetup.Settings();
            using (FormEffectGenerator gen = new FormEffectGenerator())
            {
                gen.Show();
                string effect = "Layered|30|0|strobe|7|" + Bars + "|" + Wash;
                gen.EffectString = effect;
                Assert.Equal(effect, gen.EffectString);
                Assert.Equal(MixType.Layered, Ui.Get<ComboBox>(gen, "comboBoxMixType").SelectedItem);
                Assert.Equal(30, Ui.Get<TrackBar>(gen, "trackBarMixPercent").Value);

                Ui.Get<Button>(gen, "buttonSwap").PerformClick();
                Assert.Equal("Layered|30|0|strobe|7|" + Wash + "|" + Bars, gen.EffectString);
                Ui.Get<TrackBar>(gen, "trackBarMixPercent").Value = 60;
                Ui.Call(gen, "trackBarMixPercent_Scroll", null, EventArgs.Empty);
                Assert.StartsWith("Layered|60|0|strobe|7|", gen.EffectString);
            }
        }

        [Fact]
        public void EachEffectLoadedBeforeTheDialogShowsShowsOnlyItsOwnSettings()
        {
            TestSetup.Settings();
            using (FormEffectGenerator gen = new FormEffectGenerator())
            {
                foreach (string effect in new[] { Bars, Wash })
                {
                    gen.EffectString = "Mix_Average|0|0|full|20|" + effect + "|none::";
                    ComboBox names = null;
                    int[] shown = null;
                    using (var timer = new Timer { Interval = 100 })
                    {
                        timer.Tick += (s, e) =>
                        {
                            timer.Stop();
                            PE_EffectSettings_Control left = Ui.Get<PE_EffectSettings_Control>(gen, "effectSettingsLeft");
                            names = Ui.Get<ComboBox>(left, "comboBoxEffectName");
                            shown = Ui.Get<TabControl>(left, "tabControl1").TabPages.Cast<TabPage>().Select((p, i) => p.Visible ? i : -1).Where(i => i >= 0).ToArray();
                            gen.Close();
                        };
                        timer.Start();
                        gen.ShowDialog();
                    }
                    Assert.Equal(new[] { names.Items.IndexOf(effect.Split(':')[0]) }, shown);
                }
            }
        }

        [Fact]
        public void FavouritesAreEditedThenWrittenToAndReadFromTheSettingsFile()
        {
            const string favourites = "<EffectFavorites><Folder Name=\"Xmas\"><Effect Name=\"Red wash\" Parms=\"Mix_Average|0|0|full|20|" + Wash + "|none::\" />"
                + "<Folder Name=\"Empty\" /></Folder><Effect Name=\"Bars\" Parms=\"Mix_Average|0|0|full|20|" + Bars + "|none::\" /></EffectFavorites>";
            Ui.FirstStart(folder =>
            {
                SharedObjects.SharedXmlFileName = Path.Combine(folder, "SelroVoData.xml");
                using (FormEffectGenerator gen = new FormEffectGenerator())
                using (FormEffectGenerator back = new FormEffectGenerator())
                {
                    gen.Show();
                    gen.ReadXmlObject(XmlReader.Create(new StringReader(favourites)));
                    TreeView tree = Ui.Get<TreeView>(gen, "treeViewFavorites");
                    tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];
                    Assert.Equal("Mix_Average|0|0|full|20|" + Wash + "|none::", gen.EffectString);
                    Ui.Get<Button>(gen, "buttonFavNewFolder").PerformClick();   // beside the chosen effect
                    tree.SelectedNode = tree.Nodes[0].Nodes[1];
                    Ui.Get<Button>(gen, "buttonFavDelete").PerformClick();
                    tree.SelectedNode = tree.Nodes[0];
                    Ui.Get<Button>(gen, "buttonFavDelete").PerformClick();   // the root stays

                    SharedObjects.AddCollection(gen);
                    SharedObjects.Save();
                    Ui.Collections.Clear();
                    SharedObjects.AddCollection(back);
                    Assert.True(SharedObjects.Load());
                    Assert.Equal("<EffectFavorites><Folder Name=\"Xmas\"><Effect Name=\"Red wash\" Parms=\"Mix_Average|0|0|full|20|" + Wash + "|none::\" />"
                        + "<Folder Name=\"Empty\" /><Folder Name=\"New Folder\" /></Folder></EffectFavorites>", Ui.Xml(back));
                }
            });
        }

        [Fact]
        public void PalettePanelLoadsTheBufferPaletteAndWritesTheUsersChangesBack()
        {
            TestSetup.Settings();
            using (Form form = new Form())
            using (rgbEffectsClass gen = new rgbEffectsClass(new EffectBufferClass(4, 4)))
            {
                PE_EffectSettings_Control panel = new PE_EffectSettings_Control();
                form.Controls.Add(panel);
                form.Show();
                panel.EffectGenerator = gen;
                gen.String2Parms(Bars, 0, 100);
                panel.UpdateUI();
                Assert.Equal(Bars, gen.Parms2String());   // loading the buttons changes nothing
                PE_ColorButton_Control[] buttons = Ui.Get<FlowLayoutPanel>(panel, "flowLayoutPanelPalette").Controls.Cast<PE_ColorButton_Control>().ToArray();
                Assert.Equal(new[] { Color.Red.ToArgb(), Color.Blue.ToArgb() }, buttons.Take(2).Select(b => b.ButtonStartColor.ToArgb()));

                buttons[2].Checked = true;
                Ui.Get<ToolStripMenuItem>(panel, "unicolorToolStripMenuItem").PerformClick();
                Assert.Equal(6, Enumerable.Range(0, 8).Count(i => { Color s, e; bool a; return gen.buffer.GetPaletteEntry(i, out s, out e, out a); }));
                Assert.Equal(2, gen.buffer.ColorCount);
                Assert.False(gen.buffer.StartEndColors);
                string palette = gen.buffer.Palette2String();
                Assert.StartsWith("FFFF0000,FF0000FF,0,FF0000FF,FF00FF00,1," + buttons[2].ButtonStartColor.ToArgb().ToString("X8"), palette);

                gen.buffer = new EffectBufferClass(8, 8);   // a new prop's buffer takes the panel's palette
                Assert.Equal(palette, gen.buffer.Palette2String());
            }
        }
    }
}
