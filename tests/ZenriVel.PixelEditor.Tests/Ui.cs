using System;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using OpenTK;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor.Tests
{
    /// <summary>
    /// Reaches the private fields and handlers of the program's forms, and pumps their messages.
    /// </summary>
    internal static class Ui
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object obj, string field)
        {
            return (T)obj.GetType().GetField(field, Any).GetValue(obj);
        }

        public static object Call(object obj, string method, params object[] args)
        {
            Type type = obj as Type ?? obj.GetType();
            return type.GetMethod(method, Any).Invoke(obj is Type ? null : obj, args);
        }

        /// <summary>Pumps messages until the condition holds or the time runs out; the condition's last value.</summary>
        public static bool Pump(Func<bool> until, int milliseconds = 5000)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!until() && clock.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return until();
        }

        /// <summary>
        /// Runs the action as a first start would find things: a new data folder and no collection
        /// registered with the settings file yet; the tests' registrations come back after.
        /// </summary>
        public static void FirstStart(Action<string> action)
        {
            TestSetup.Settings();
            IDictionary collections = (IDictionary)typeof(SharedObjects).GetField("collections", Any).GetValue(null);
            var saved = new Hashtable(collections);
            string data = Environment.GetEnvironmentVariable("ZENRIVEL_DATA"), file = SharedObjects.SharedXmlFileName;
            string folder = TestSetup.TempFolder();
            collections.Clear();
            Environment.SetEnvironmentVariable("ZENRIVEL_DATA", folder);
            try
            {
                action(folder);
            }
            finally
            {
                collections.Clear();
                foreach (DictionaryEntry entry in saved)
                    collections.Add(entry.Key, entry.Value);
                Environment.SetEnvironmentVariable("ZENRIVEL_DATA", data);
                SharedObjects.SharedXmlFileName = file;
            }
        }

        /// <summary>
        /// The main window shown on a first start (with a settings file when asked), for the test;
        /// its tabs are closed unsaved, then it closes as the user closes it.
        /// </summary>
        public static void MainWindow(bool settingsFile, Action<Form1, string> test)
        {
            FirstStart(folder =>
            {
                if (settingsFile)
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(folder, "PixelEditor"));
                    System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "PixelEditor", "SelroVoData.xml"), "<PixelEditor version=\"1\" />");
                }
                Form1 form = new Form1();
                try
                {
                    form.Show();
                    Pump(() => false, 300);
                    test(form, folder);
                }
                finally
                {
                    TabControl tabs = Get<TabControl>(form, "tabControlSeq");
                    foreach (TabPage page in tabs.TabPages)
                        page.Controls[0].Dispose();
                    tabs.TabPages.Clear();
                    form.Close();
                    form.Dispose();
                    Get<Form>(form, "playbackForm").Dispose();
                    Get<Form>(form, "effectDialog").Dispose();
                }
            });
        }

        /// <summary>A shown window holding the main window's two views, as the sequence tab gets them.</summary>
        public static Form ViewsForm(out GLControl left, out GLControl right)
        {
            Form form = new Form { Width = 900, Height = 600 };
            left = new GLControl { Name = "glControl1", Dock = DockStyle.Left, Width = 300 };
            right = new GLControl { Name = "glControl2", Dock = DockStyle.Right, Width = 200 };
            form.Controls.Add(left);
            form.Controls.Add(right);
            form.Show();
            return form;
        }
    }
}
