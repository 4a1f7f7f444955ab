using System;
using System.Collections;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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
        /// Runs the action; a modal window that it opens (a message) is closed and fails the test
        /// rather than blocking it.
        /// </summary>
        public static void NoModal(Action action)
        {
            var shown = new System.Collections.Generic.List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        shown.Add(form.Text);
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            Xunit.Assert.Empty(shown);
        }

        /// <summary>The collections registered with the settings file, by XML tag.</summary>
        public static IDictionary Collections
        {
            get { return (IDictionary)typeof(SharedObjects).GetField("collections", Any).GetValue(null); }
        }

        /// <summary>What the collection writes into the settings file.</summary>
        public static string Xml(ZenriVel.DotNetShared.ISharedObjectCollection collection)
        {
            var sb = new System.Text.StringBuilder();
            using (var writer = System.Xml.XmlWriter.Create(sb, new System.Xml.XmlWriterSettings { ConformanceLevel = System.Xml.ConformanceLevel.Fragment }))
                collection.WriteXml(writer);
            return sb.ToString();
        }

        /// <summary>
        /// Runs the action as a first start would find things: a new data folder and no collection
        /// registered with the settings file yet; the tests' registrations come back after.
        /// </summary>
        public static void FirstStart(Action<string> action)
        {
            TestSetup.Settings();
            IDictionary collections = Collections;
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
        /// The main window shown on a start with an empty settings file, for the test; its tabs are
        /// closed unsaved, then it closes as the user closes it.
        /// </summary>
        public static void MainWindow(Action<Form1> test)
        {
            FirstStart(folder =>
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(folder, "PixelEditor"));
                System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "PixelEditor", "SelroVoData.xml"), "<PixelEditor version=\"1\" />");
                Form1 form = new Form1();
                try
                {
                    NoModal(() =>
                    {
                        form.Show();
                        Pump(() => false, 300);
                        test(form);
                    });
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
    }
}
