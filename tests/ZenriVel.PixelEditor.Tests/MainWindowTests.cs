/*
 * Runs the program's Main on a fresh data folder and checks the window title, the welcome dialog
 * and the folders and files made on a first start. A WinForms timer polls the open forms every 100
 * ms and closes the main window, which lets Main return. The second test runs the intensity
 * dialogs one after the other, recalculating the tracks and then saving, and reads back the header
 * and the first and last bytes of the written intensity file.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenriVel.PixelEditor.Core;
using ZenriVel.PixelEditor.Effects;

namespace ZenriVel.PixelEditor.Tests
{
    /// <summary>
    /// The program starts from its Main; the intensity file behind the licence check.
    /// </summary>
    public class MainWindowTests
    {
        [Fact]
        public void MainFindsTheSequenceClassAndFirstStartMakesTheDataFoldersAndWelcomes()
        {
            Ui.FirstStart(folder =>
            {
                string title = null;
                bool welcome = false;
                int ticks = 0;
                using (Timer timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        Form main = Application.OpenForms.OfType<Form1>().FirstOrDefault(f => f.Visible);
                        welcome = Application.OpenForms.OfType<FormWelcome>().Any();
                        // The window closes once the welcome form is open, or after 50 ticks
                        // (about 5 s) without it, so Main always gets a close; in the second case
                        // the welcome assertion fails.
                        if (main != null && (welcome || ++ticks > 50))
                        {
                            title = main.Text;
                            timer.Stop();
                            main.Close();
                        }
                    };
                    timer.Start();
                    // Main runs its own message loop here, and the timer ticks inside it until it
                    // closes the main window.
                    Ui.NoModal(() => Ui.Call(typeof(Form1).Assembly.GetType("ZenriVel.PixelEditor.Program"), "Main"));   // a refusal is a message
                }
                Assert.Equal("ZenriVel Pixel Editor v1.0.0 Demo", title);
                Assert.True(welcome);
                string data = Path.Combine(folder, "PixelEditor");
                Assert.True(Directory.Exists(Path.Combine(data, "EffectPlugins")));
                Assert.Equal(new[] { "Gamma 2.2.curve", "Linear.curve" }, Directory.GetFiles(Path.Combine(data, "Curves")).Select(Path.GetFileName).OrderBy(n => n));
                Assert.True(File.Exists(Path.Combine(data, "SelroVoData.xml")));   // written on exit
            });
        }

        [Fact]
        public void WaitDialogsCalculateAndWriteTheIntensityFile()
        {
            string lms;
            using (SequenceClass seq = SequenceTests.OpenNew(out lms))
            {
                SequenceTests.Prop(seq).GetEventTrackPE(0).Add(0, 100, 100, 100, SequenceTests.Wash);
                // The recalculation dialog runs before the save dialog, and each one disposes
                // itself when done, which Pump waits for before the next starts.
                foreach (FormCalcIntensityWait dialog in new[] { new FormCalcIntensityWait { RecalcList = seq.TracksNeedingRecalc(true) }, new FormCalcIntensityWait { SaveIntensitySeq = seq } })
                {
                    dialog.Show();
                    Assert.True(Ui.Pump(() => dialog.IsDisposed));
                    Assert.Null(dialog.LastErrorMessage);
                }
                // Three bytes for each node: a prop group of 100 nodes would give 300 channels.
                int channels = SequenceTests.Prop(seq).PropOrGroup.GetPropList().Sum(p => p.NodeCount) * 3;
                byte[] data = File.ReadAllBytes(lms + ".pe.lid");
                using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
                {
                    // The first int is skipped; the next three must be the tick length, the tick
                    // count and 1, then a byte-count prefix and that many UTF-16 bytes of the prop
                    // name.
                    reader.ReadInt32();
                    Assert.Equal(new[] { EffectBaseClass.TimerCSec, seq.TotalTicks, 1 }, new[] { reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32() });
                    Assert.Equal("Mega tree", System.Text.Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadInt32())));
                }
                int first = data.Length - seq.TotalTicks * channels;   // a byte a channel a tick
                Assert.Equal(255, data[first]);   // red at the start
                Assert.All(data.Skip(data.Length - channels), b => Assert.Equal(0, b));   // dark at the end
            }
        }
    }
}
