/*
 * Checks that painting a preview frame sends each node's value through the prop's dimming curve. A
 * curve file mapping i to 255 - i is loaded and given to a white strobe prop. Every value captured
 * in CommClient's private static table "sent" must then equal 255 minus the calculated intensity.
 * A GLControl on a shown form provides the GL context that PaintPreview draws into.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OpenTK;
using Xunit;
using ZenriVel.DotNetShared;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor.Tests
{
    /// <summary>
    /// The channel values that playback sends to the control panel (stand-in).
    /// </summary>
    public class SharedOutputTests
    {
        [Fact]
        public void StrobeStringSendsItsValueThroughThePropsDimmingCurve()
        {
            TestSetup.Settings();
            string dir = TestSetup.TempFolder(), lms = Path.Combine(dir, "strobe.lms");
            // Line i of the curve holds 255 - i, so a raw 255 is sent as 0 and a raw 0 as 255.
            File.WriteAllLines(Path.Combine(dir, "Inverse.curve"), Enumerable.Range(0, 256).Select(i => (255 - i).ToString()));
            DimmingCurveCollection.LoadCurves(dir);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "sample.lms"), lms);
            PreviewClass preview = SharedObjects.previews.FindById(SharedObjects.AddPreview(Path.GetFileName(dir)));
            PropClass prop = TestSetup.AddProp(preview, "Strobe", "Arch");
            prop.StringType = PropStringType.Traditional;
            prop.TraditionalType = PropTraditionalType.Strobe_string_1_ch;
            prop.TraditionalColors = "White";
            prop.DimmingCurveName = "Inverse";
            prop.Init();

            GLControl view = new GLControl { Dock = DockStyle.Fill };
            using (Form form = new Form { Controls = { view } })
            using (SequenceClass seq = new SequenceClass(lms))
            {
                seq.SetPreview(preview.Name);
                seq.SavePEFile();
                Assert.Equal("", seq.Load());
                SeqEventCollectionPE track = seq.SeqPropList.OfType<SequencePropPE>().Single().GetEventTrackPE(0);
                track.Add(0, 100, 100, 100, "Mix_Average|0|0|colorwash:FFFFFFFF,FFFFFFFF,1:full,full,none,1|none::");
                // Every track that needs it is calculated first, so GetIntensityValue(1, 0) reads
                // data for the event at 0–100.
                seq.TracksNeedingRecalc(false).ForEach(t => t.CalculateIntensityValues());
                int raw = track.GetIntensityValue(1, 0);

                IDictionary sent = (IDictionary)typeof(CommClient).GetField("sent", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
                // Enabled stays on only inside the try, so later tests send nothing.
                CommClient.Enabled = true;
                try
                {
                    form.Show();
                    view.MakeCurrent();
                    SharedOutput.PaintPreview(seq, 1, view.ClientSize, true);
                    // One entry per node.
                    Assert.Equal(prop.NodeCount, sent.Count);
                    Assert.All(sent.Values.Cast<byte>(), value => Assert.Equal(255 - raw, value));
                }
                finally
                {
                    CommClient.Enabled = false;
                }
            }
        }
    }
}
