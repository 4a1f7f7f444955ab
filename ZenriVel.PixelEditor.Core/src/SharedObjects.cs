/*
 * Keeps the editor's shared settings as static state: the preview and palette collections, a
 * registry of collections keyed by XML tag, and the file name and versions. Load reads the shared
 * XML file and passes each registered collection's element to it as a subtree, records the file
 * version, makes sure a default preview exists, and then initializes every collection. Save writes
 * the root element with the current version and lets each registered collection write itself under
 * it. Reset renames the file with a time suffix and clears the collections. ListStackExtensions
 * lets a List of undo records act as a stack whose top is index 0.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using ZenriVel.PixelEditor.Effects;
using ZenriVel.DotNetShared;

namespace ZenriVel.PixelEditor.Core
{
    /// <summary>
    /// class will handle shared data elements which are common across last open sessions of the pixel editor.
    /// </summary>
    public static class SharedObjects
    {
        /// <summary>
        /// Shared item which operates as a "factory" to all known style objects.
        /// </summary>
        public static readonly SharedObjectCollection<PreviewClass> previews 
            = new SharedObjectCollection<PreviewClass>();

        public static readonly SharedObjectCollection<PaletteClass> palettes
            = new SharedObjectCollection<PaletteClass>();

        /// <summary>
        /// The current version of the shared configuration.
        /// </summary>
        public static int CurrentVersion { get { return 1; } }

        /// <summary>
        /// dictionary of collections used to dispatch requests to load data.
        /// </summary>
        private static readonly Dictionary<string, ISharedObjectCollection> collections = 
            new Dictionary<string, ISharedObjectCollection>();

        /// <summary>
        /// register a collection implementation
        /// </summary>
        /// <param name="collection"></param>
        public static void AddCollection(ISharedObjectCollection collection)
        {
            // Collections are keyed by their XmlTag, which Load uses to send each element to its
            // owner; registering the same tag twice throws ArgumentException.
            collections.Add(collection.XmlTag, collection);
        }

        /// <summary>
        /// the version of the file that was loaded (could be preceding *current* version)
        /// </summary>
        public static int FileVersion { get; private set; }

        /// <summary>
        /// defines whether we save the settings
        /// normally this is true, but we set it false when user clicks cancel button in config dlg
        /// </summary>
        public static bool SaveSettings = true;

        /// <summary>
        /// The name of the shared configuration file.
        /// </summary>
        public static string SharedXmlFileName { get; set; }
         
        /// <summary>
        /// XML tag for the root element
        /// </summary>
        public static readonly string RootXmlTag = "PixelEditor";

        /// <summary>
        /// save the contents of the shared XML file.
        /// </summary>
        public static void Save()
        {
            // When SaveSettings is false, nothing is written and the existing file stays as it
            // was.
            if (!SaveSettings)
                return;

            // Make sure the folder exists.
            string fileName = SharedObjects.SharedXmlFileName;

            // The folder is created only when the file does not exist yet; CreateDirectory does
            // nothing if the folder is already there.
            if (!File.Exists(fileName))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            }

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // XmlWriter.Create overwrites any existing file.
            using(XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement(SharedObjects.RootXmlTag);
                // Always writes CurrentVersion; the version read from disk goes into FileVersion
                // only during Load.
                writer.WriteAttributeString("version", 
                    SharedObjects.CurrentVersion.ToString());

                // Collections are written in the dictionary's enumeration order, each adding its
                // own elements under the root.
                foreach (var c in collections.Values)
                {
                    c.WriteXml(writer);
                }

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// adds a new preview and returns its preview key
        /// </summary>
        /// <param name="previewName"></param>
        /// <returns></returns>
        public static string AddPreview(string previewName)
        {
            PreviewClass p = new PreviewClass();
            p.Name = previewName;
            // The value that previews.Add returns is passed back to the caller as the preview key.
            return previews.Add(p);
        }

        /// <summary>
        /// Archive the configuration file and clear all collections.
        /// </summary>
        public static string Reset()
        {
            string fn = SharedObjects.SharedXmlFileName;
            // The suffix is local year, month and day, followed by the first four digits of the
            // second's fraction.
            string arch = fn + DateTime.Now.ToString("-yyyy-MM-dd-ffff");

            // File.Move throws if the file is missing or the archive name already exists, and the
            // collections are then not cleared.
            File.Move(fn, arch);

            foreach (var c in collections.Values)
            {
                // Collections are cleared only after the rename has succeeded.
                c.ClearCollection();
            }

            return arch;
        }

        /// <summary>
        /// Load the shared XML file, if any. If not, return false.
        /// </summary>
        public static bool Load()
        {
            string configFile = SharedObjects.SharedXmlFileName;

            // When the file is missing, reading is skipped, but the default preview and
            // initialization below still run.
            bool fileLoaded = File.Exists(configFile);

            if (fileLoaded)
            {
                using (XmlReader reader = XmlReader.Create(configFile))
                {
                    while (reader.Read())
                    {
                        if (reader.IsStartElement())
                        {
                            // A registered tag takes priority over the root check, and its subtree
                            // reader keeps the collection inside its own element.
                            if (collections.ContainsKey(reader.Name))
                            {
                                using (XmlReader sub = reader.ReadSubtree())
                                {
                                    collections[reader.Name].ReadXmlObject(sub);
                                }
                            }
                            else if (reader.Name == RootXmlTag)
                            {
                                // A missing version attribute converts to 0.
                                SharedObjects.FileVersion = 
                                    Convert.ToInt32(reader.GetAttribute("version"));
                            }
                        }
                    }
                }
            }

            // Force a default preview.
            if (previews.Count == 0)
            {
                // Makes sure there is always at least one preview, named "Default", even when no
                // file was loaded.
                PreviewClass p = new PreviewClass();
                p.Name = "Default";
                previews.Add(p);
            }

            foreach (var c in collections.Values)
            {
                // Every collection is initialized only after all loading and the default preview,
                // so it sees its final contents.
                c.InitCollection();
            }

            // Reports whether the file existed, not whether any collection found data in it.
            return fileLoaded;
        }
    }

    /// <summary>
    /// extension methods to allow the List&lt;T&gt; type to act like a stack
    /// </summary>
    public static class ListStackExtensions
    {
        /// <summary>
        /// pushes an item to the front of a list.
        /// </summary>
        /// <param name="list"></param>
        /// <param name="item"></param>
        public static void Push(this List<IUndoRedoRecord> list, IUndoRedoRecord item)
        {
            // Inserting at index 0 makes the front of the list the top of the stack.
            list.Insert(0, item);
        }

        /// <summary>
        /// pops an item off the front of a list
        /// </summary>
        /// <param name="list"></param>
        public static IUndoRedoRecord Pop(this List<IUndoRedoRecord> list)
        {
            // Popping from an empty list throws ArgumentOutOfRangeException.
            IUndoRedoRecord item = list[0];
            list.RemoveAt(0);
            return item;
        }
    }
}
