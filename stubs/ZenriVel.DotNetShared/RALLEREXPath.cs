// Stand-in for the shared library's suite folders and file helpers (enumRALLEREXPathID,
// RALLEREXPath, FileUtils, LorsaRex). The base folder is $ZENRIVEL_DATA, or ZenriVel in the
// user's application data folder.
using System;
using System.IO;
using System.Linq;

namespace ZenriVel.DotNetShared
{
    public enum enumRALLEREXPathID
    {
        ProgramDataFolder,   // the base folder
        SequenceFolder,      // Sequences
        BACKGROUNDFOLDER,    // Backgrounds
        CurrentRALLEREX      // Media: music of the current suite's sequences
    }

    public static class RALLEREXPath
    {
        public static string GetDirectory(enumRALLEREXPathID pathId)
        {
            string baseDir = Environment.GetEnvironmentVariable("ZENRIVEL_DATA");
            if (string.IsNullOrEmpty(baseDir))
                baseDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenriVel");
            switch (pathId)
            {
                case enumRALLEREXPathID.SequenceFolder: return Path.Combine(baseDir, "Sequences");
                case enumRALLEREXPathID.BACKGROUNDFOLDER: return Path.Combine(baseDir, "Backgrounds");
                case enumRALLEREXPathID.CurrentRALLEREX: return Path.Combine(baseDir, "Media");
                default: return baseDir;
            }
        }

        /// <summary>An existing full path as is, else the file's name (Windows or Unix path) in the folder of its kind.</summary>
        public static string ResolveFilePath(string fileName, enumRALLEREXPathID pathId)
        {
            if (Path.IsPathRooted(fileName) && File.Exists(fileName))
                return fileName;
            return Path.Combine(GetDirectory(pathId), fileName.Substring(fileName.LastIndexOfAny(new[] { '\\', '/' }) + 1));
        }
    }

    public static class FileUtils
    {
        /// <summary>Replaces every character that is not allowed in a file name (here or on Windows).</summary>
        public static string MakeSafeFilename(string name, char replacement)
        {
            foreach (char c in Path.GetInvalidFileNameChars().Concat("\\/:*?\"<>|"))
                name = name.Replace(c, replacement);
            return name;
        }
    }

    public static class LorsaRex
    {
        /// <summary>Registry path, under HKEY_CURRENT_USER, of a subkey of the editor's settings.</summary>
        public static string PEKeyName(string subKey)
        {
            return @"Software\ZenriVel\PixelEditor\" + subKey;
        }
    }
}
