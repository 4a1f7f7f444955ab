/*
 * Shared test setup: Settings does the program's startup work once per process, TempFolder returns
 * a new empty folder on each call, and AddProp builds an RGB prop and adds it to a preview. The
 * static collections and the environment variable are shared by all tests, so the assembly turns
 * off parallel test runs.
 */
using System;
using System.IO;
using ZenriVel.PixelEditor.Core;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ZenriVel.PixelEditor.Tests
{
    /// <summary>
    /// What the program does at its start, done once for the tests: effects registered and the
    /// settings collections added.
    /// </summary>
    internal static class TestSetup
    {
        /// <summary>
        /// Also used as the lock object for the one-time setup.
        /// </summary>
        public static readonly MRUFileCollection Recent = new MRUFileCollection();
        private static bool done;

        public static void Settings()
        {
            lock (Recent)
            {
                // Later calls return at once, so each collection is registered only once.
                if (done) return;
                done = true;
                // Points the data folder at a temp folder before effects and collections are set
                // up.
                Environment.SetEnvironmentVariable("ZENRIVEL_DATA", TempFolder());
                rgbEffectsClass.LoadEffectPlugins(TempFolder());
                SharedObjects.AddCollection(SharedObjects.previews);
                SharedObjects.AddCollection(SharedObjects.palettes);
                SharedObjects.AddCollection(Recent);
            }
        }

        public static string TempFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "zv-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static PropClass AddProp(PreviewClass preview, string name, string shape)
        {
            PropClass prop = new PropClass { Name = name, Shape = shape, Parm1 = 1, Parm2 = 10, Parm3 = 0,
                StringType = PropStringType.RGB, ChannelGrid = "Regular,1,1", StartLocation = "Bottom Left" };
            // Init runs before the prop joins the preview.
            prop.Init();
            preview.props.Add(prop);
            return prop;
        }
    }
}
