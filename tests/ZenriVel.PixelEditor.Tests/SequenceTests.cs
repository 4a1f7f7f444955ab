/*
 * Tests that a sequence copied from the sample file gets its PE file on first opening. They check
 * that effects survive a save and reload, and that timing mark edits undo and are written back
 * into the .lms. They also cover intensity calculation and channel conflicts found on load.
 * OpenNew is the common start: it copies the sample into a new temp folder, builds a preview named
 * after that folder holding one prop, then creates and loads the PE file. Prop finds that prop's
 * PE entry.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor.Tests
{
    /// <summary>
    /// A sequence opens with its PE file, effects and timing marks are saved.
    /// </summary>
    public class SequenceTests
    {
        /// <summary>
        /// The standard test effect; the strobe test swaps its two FFFF0000 colors for FFFFFFFF to
        /// make white, and the intensity test reads 255 on the first node's red channel under it.
        /// </summary>
        internal const string Wash = "Mix_Average|0|0|colorwash:FFFF0000,FFFF0000,1:full,full,none,1|none::";

        /// <summary>
        /// A copy of the sample sequence whose PE file is made with a preview holding one PE prop,
        /// as the program does at a sequence's first opening.
        /// </summary>
        internal static SequenceClass OpenNew(out string lmsFile, System.Action<PreviewClass> addProps = null)
        {
            TestSetup.Settings();
            string dir = TestSetup.TempFolder();
            lmsFile = Path.Combine(dir, "sample.lms");
            // A copy is used because saving writes timing marks back into the .lms file.
            File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "data", "sample.lms"), lmsFile);
            // The folder name is new on each call, so this preview never clashes with previews
            // that earlier tests left in the shared static collection.
            string previewName = Path.GetFileName(dir);
            PreviewClass preview = SharedObjects.previews.FindById(SharedObjects.AddPreview(previewName));
            TestSetup.AddProp(preview, "Mega tree", "Tree 360 wedges");
            // Extra props are added before the sequence is created, so the PE file written below
            // includes them.
            if (addProps != null) addProps(preview);

            SequenceClass seq = new SequenceClass(lmsFile);
            // A fresh copy has no PE file: SetPreview and SavePEFile create it, and Load, expected
            // to return an empty message, runs only after that.
            Assert.False(seq.PEFileExists());
            seq.SetPreview(previewName);
            seq.SavePEFile();
            Assert.Equal("", seq.Load());
            return seq;
        }

        internal static SequencePropPE Prop(SequenceClass seq)
        {
            return seq.SeqPropList.OfType<SequencePropPE>().Single(p => p.PropName == "Mega tree");
        }

        [Fact]
        public void NewPEFileIsWrittenAndReadBackWithItsEffects()
        {
            string lms;
            SequenceClass seq = OpenNew(out lms);
            Assert.Equal(3000, seq.TotalCentiseconds);
            // The arguments are start, end, start intensity and end intensity, in the order
            // GetEvent returns them below.
            Prop(seq).GetEventTrackPE(0).Add(100, 300, 100, 50, Wash);
            Assert.True(seq.UnsavedChanges);
            seq.SavePEFile();
            Assert.False(seq.UnsavedChanges);
            Assert.True(seq.PEBackupExists());

            // A second SequenceClass on the same path must read the effect back from the PE file
            // just written.
            SequenceClass again = new SequenceClass(lms);
            Assert.Equal("", again.Load());
            int start, end, startIntensity, endIntensity;
            string effect;
            SeqEventCollectionPE track = Prop(again).GetEventTrackPE(0);
            Assert.Equal(1, track.EventCount);
            track.GetEvent(0, out start, out end, out startIntensity, out endIntensity, out effect);
            Assert.Equal(new object[] { 100, 300, 100, 50 }, new object[] { start, end, startIntensity, endIntensity });
            Assert.Contains("colorwash", effect);
        }

        [Fact]
        public void TimingMarksMoveAddDeleteUndoAndReachTheSequenceFile()
        {
            string lms;
            SequenceClass seq = OpenNew(out lms);
            const int beats = 1;
            seq.TimingMarksLocked = false;
            // Grid 0 refuses the move and returns false, while grid 1, the beats grid, accepts
            // edits once the marks are unlocked.
            Assert.False(seq.MoveTimingMark(0, 1, 70));   // a fixed grid's marks stay
            Assert.True(seq.MoveTimingMark(beats, 1, 150));
            Assert.True(seq.AddTimingMark(beats, 2000));
            Assert.True(seq.DeleteTimingMark(beats, 250));
            Assert.Equal("0 150 400 520 650 800 1000 2000", Marks(seq, beats));

            // One Undo reverts only the delete, so 250 comes back between 150 and 400; Redo
            // deletes it again before the save.
            seq.Undo();
            Assert.Equal("0 150 250 400 520 650 800 1000 2000", Marks(seq, beats));
            seq.Redo();
            seq.SavePEFile();
            // Reads the .lms as plain XML, because SavePEFile also writes grid 1's marks into the
            // TimingGrid named Beats.
            string saved = XDocument.Load(lms).Descendants("TimingGrid").Single(g => (string)g.Attribute("name") == "Beats").Attribute("marks").Value;
            Assert.Equal("0 150 400 520 650 800 1000 2000", saved);
        }

        [Fact]
        public void StrobeStringIsFullOnOnlyUnderWhite()
        {
            string lms;
            SequenceClass seq = OpenNew(out lms, preview =>
            {
                PropClass strobe = TestSetup.AddProp(preview, "Strobes", "Arch");
                strobe.StringType = PropStringType.Traditional;
                strobe.TraditionalType = PropTraditionalType.Strobe_string_1_ch;
                strobe.TraditionalColors = "White";
                strobe.Init();
            });
            SeqEventCollectionPE track = seq.SeqPropList.OfType<SequencePropPE>().Single(p => p.PropName == "Strobes").GetEventTrackPE(0);
            track.Add(0, 100, 100, 100, Wash.Replace("FFFF0000,FFFF0000", "FFFFFFFF,FFFFFFFF"));
            track.Add(100, 200, 100, 100, Wash);
            // The first argument is a time index, not a centisecond: index 10 falls in the white
            // event at 0–100, so the strobe reads full, and index 30 falls in the red one, so it
            // reads 0.
            track.CalculateIntensityValues();
            Assert.Equal(255, track.GetIntensityValue(10, 0));
            Assert.Equal(0, track.GetIntensityValue(30, 0));
        }

        [Fact]
        public void ChannelConflictsInsideNestedGroupsAreReported()
        {
            TestSetup.Settings();
            string lms = Path.Combine(TestSetup.TempFolder(), "conflict.lms");
            // Moving Star blue from circuit 3 to 2 makes two channels share one output, and the
            // message Load returns must name it.
            File.WriteAllText(lms, File.ReadAllText(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "data", "sample.lms"))
                .Replace("name=\"Star blue\" device=\"DMX_UNIVERSE\" network=\"1\" unit=\"0\" circuit=\"3\"", "name=\"Star blue\" device=\"DMX_UNIVERSE\" network=\"1\" unit=\"0\" circuit=\"2\""));
            SESequenceClass se = new SESequenceClass();
            Assert.Contains("Star blue", se.Load(lms));

            // a conflict on network 16 is reported, and the group's later channels still load
            File.WriteAllText(lms, File.ReadAllText(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "data", "sample.lms"))
                .Replace("network=\"0\" unit=\"1\" circuit=\"1\"", "network=\"16\" unit=\"1\" circuit=\"2\"")
                .Replace("name=\"Arch 1\" device=\"RALLEREX\" network=\"0\"", "name=\"Arch 1\" device=\"RALLEREX\" network=\"16\""));
            se = new SESequenceClass();
            Assert.Contains("Arch 1", se.Load(lms));
            // Finding a channel of the group after the conflict shows that loading went on past
            // it.
            Assert.NotNull(se.FindPhysicalChannel(SequenceClass.Channel2String((int)BelmeVan.enumDeviceType.DEVICE_TYPE_RALLEREX, 0, 1, 3)));
        }

        private static string Marks(SequenceClass seq, int grid)
        {
            // Joins the start centiseconds of every mark in a grid with spaces, so whole lists can
            // be compared.
            return string.Join(" ", Enumerable.Range(0, seq.TimingCount(grid)).Select(i => seq.StartCentisecond(grid, i)));
        }

        [Fact]
        public void IntensityDataIsCalculatedForAPropWithAnEffect()
        {
            string lms;
            SequenceClass seq = OpenNew(out lms);
            SeqEventCollectionPE track = Prop(seq).GetEventTrackPE(0);
            track.Add(100, 300, 100, 100, Wash);
            // Adding an effect puts the track on the recalculation list, and calculating takes it
            // off.
            Assert.Contains(track, seq.TracksNeedingRecalc(false));
            track.CalculateIntensityValues();
            Assert.DoesNotContain(track, seq.TracksNeedingRecalc(false));
            // The event covers 100–300 centiseconds: index 40 lies inside it and index 10 before
            // it.
            Assert.True(track.HasEffect(40));
            Assert.False(track.HasEffect(10));
            Assert.Equal(255, track.GetIntensityValue(40, 0));   // red channel of the first node
            Assert.Equal(0, track.GetIntensityValue(40, 1));
        }
    }
}
