using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZenriVel.PixelEditor.Tests
{
    /// <summary>
    /// J1: the program starts from its Main, J8: the intensity file behind the licence check.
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
                        if (main != null && (welcome || ticks > 30))
                        {
                            title = main.Text;
                            timer.Stop();
                            main.Close();
                        }
                        else if (++ticks > 100)   // a refusal message: closed, the test fails
                        {
                            timer.Stop();
                            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                                form.Close();
                        }
                    };
                    timer.Start();
                    Ui.Call(typeof(Form1).Assembly.GetType("ZenriVel.PixelEditor.Program"), "Main");
                }
                Assert.Matches(@"^.+ v\d+\.\d+\.\d+ Demo$", title);
                Assert.True(welcome); Assert.Equal("x", title);
                string data = Path.Combine(folder, "PixelEditor");
                Assert.True(Directory.Exists(Path.Combine(data, "EffectPlugins")));
                Assert.Equal(new[] { "Gamma 2.2.curve", "Linear.curve" }, Directory.GetFiles(Path.Combine(data, "Curves")).Select(Path.GetFileName).OrderBy(n => n));
                Assert.True(File.Exists(Path.Combine(data, "SelroVoData.xml")));   // written on exit
            });
        }
    }
}
