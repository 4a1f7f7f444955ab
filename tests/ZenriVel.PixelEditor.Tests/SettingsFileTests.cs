/*
 * Round-trips the settings file through a temp path. A preview, a prop with an offset, a group, a
 * palette and a recent file are saved, the in-memory collections are cleared and the file is
 * loaded again. The test then checks that each one came back, and a second test checks how a
 * channel names its network and unit.
 */
using System.IO;
using System.Linq;
using Xunit;
using ZenriVel.PixelEditor.Core;
using ZenriVel.PixelEditor.Effects;

namespace ZenriVel.PixelEditor.Tests
{
    /// <summary>
    /// The settings file keeps previews, props, groups, palettes and the recent files.
    /// </summary>
    public class SettingsFileTests
    {
        [Fact]
        public void SaveThenLoadBringsBackPreviewsPropsGroupsPalettesAndRecentFiles()
        {
            TestSetup.Settings();
            string file = Path.Combine(TestSetup.TempFolder(), "SelroVoData.xml");
            // Makes Save and Load use the temp file.
            SharedObjects.SharedXmlFileName = file;

            PreviewClass preview = SharedObjects.previews.FindById(SharedObjects.AddPreview("Yard"));
            PropClass arch = TestSetup.AddProp(preview, "Arch 1", "Arch");
            arch.SetOffset(new System.Drawing.PointF(0.25f, -0.5f));
            PropGroup group = new PropGroup { Name = "Arches" };
            group.AddProp(arch);
            preview.propGroups.Add(group);
            SharedObjects.palettes.Add(new PaletteClass { Name = "Reds", Palette = "FFFF0000,FF800000,1" });
            string recent = Path.Combine(Path.GetDirectoryName(file), "xmas.lms");
            File.WriteAllText(recent, "");
            TestSetup.Recent.AddFile(recent);
            SharedObjects.Save();

            // Clearing first means the assertions below can only pass on values read from the
            // file.
            SharedObjects.previews.ClearCollection();
            SharedObjects.palettes.ClearCollection();
            TestSetup.Recent.ClearCollection();
            Assert.True(SharedObjects.Load());

            PreviewClass back = SharedObjects.previews.FindByName("Yard");
            PropClass archBack = back.props.FindByName("Arch 1");
            Assert.Equal("Arch", archBack.Shape);
            // Compared to three decimal places.
            Assert.Equal(0.25f, archBack.GetOffset().X, 3);
            // Loading rebuilds the prop's nodes as well as its saved fields.
            Assert.True(archBack.NodeCount > 0);
            Assert.Equal(new[] { "Arch 1" }, back.propGroups.FindByName("Arches").GetPropList().Select(p => p.Name));
            Assert.Equal("FFFF0000,FF800000,1", SharedObjects.palettes.FindByName("Reds").Palette);
            Assert.Equal(recent, TestSetup.Recent.GetEntry(0));
        }

        [Fact]
        public void ChannelNamesTheFirstAuxNetworkAuxA()
        {
            ChannelStruct channel = new ChannelStruct { devtype = RALLEREXDeviceType.RALLEREX, netnum = 1, unitnum = 10, circuit = 3 };
            // Network 1 is shown as Aux A, and unit 10 as the two hex digits 0A.
            Assert.Equal("RALLEREX-Aux A-unit 0A-circuit 3", channel.ToString());
        }
    }
}
