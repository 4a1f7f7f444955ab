using System;
using System.Collections.Generic;
using System.IO;


namespace ZenriVel.PixelEditor.Core
{
    using System.Xml;
    using ZenriVel.DotNetShared;

    /// <summary>
    /// Most-recent-first list of file paths, persisted as one mru element per file.
    /// </summary>
    public class MRUFileCollection : ISharedObjectCollection
    {
        List<String> FileList = new List<String>();


        public void AddFile(String fullpath)
        {
            // Moves an existing path to the front instead of adding a duplicate; the comparison is
            // case-sensitive.
            if (FileList.Contains(fullpath))
                FileList.Remove(fullpath);
            FileList.Insert(0, fullpath);
        }

        public int Count { get { return FileList.Count; } }
        public String XmlTag { get { return "mru"; } }

        public String GetEntry(int idx)
        {
            // Throws on out-of-range indexes instead of returning null.
            if (idx < 0 || idx >= Count)
                throw new ArgumentOutOfRangeException("idx");
            return FileList[idx];
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (var fileEntry in FileList)
            {
                writer.WriteStartElement(XmlTag);
                writer.WriteAttributeString("filename", fileEntry);
                writer.WriteEndElement();
            }
        }

        public void ReadXmlObject(XmlReader reader)
        {
            reader.MoveToContent();
            string filename = reader.GetAttribute("filename");
            // Entries whose file no longer exists are dropped when the list is read back.
            if (!String.IsNullOrEmpty(filename) && File.Exists(filename))
            {
                FileList.Add(filename);
            }
        }

        public void ClearCollection()
        {
            FileList.Clear();
        }

        public void InitCollection()
        {
        }

        /// <summary>
        /// This routine converts a long pathname into something that fits into a given number of characters by 
        /// (a) removing consecutive folders and replacing with "..." and (b) cutting off the end 
        /// of the filename (if necessary). 
        /// 
        /// If the filename fits already, nothing is converted
        /// </summary>
        /// <param name="maxLength">Reduce max length to this many? must be 7 or greater.</param>
        public String ShortenPathname(String pathname, int maxLength = 60)
        {
            if (pathname.Length <= maxLength)
                return pathname;

            String root = Path.GetPathRoot(pathname);
            // A root longer than three characters has no trailing separator, so one is added
            // before the split.
            if (root.Length > 3)
                root += Path.DirectorySeparatorChar;
            String[] dirs = pathname.Substring(root.Length).Split(new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar });
            int lastDir = dirs.GetLength(0) - 1;

            if (dirs.GetLength(0) == 1)
            {
                // Having no directories under a long file is pretty common, especially for file associations, in which
                // the entire path is in the filename itself (long path, standard filename, no directory)
                if (dirs[0].Length > 5)
                {
                    // When a filename is too long and there are no folders, the end of the name is
                    // cut and "..." appended; with a very short maxLength the result can still
                    // exceed it.
                    if (root.Length + 6 >= maxLength)
                        return root + dirs[0].Substring(0, 3) + "...";
                    else
                        return pathname.Substring(0, maxLength - 3) + "...";
                }
                // Else - name is less than 5 characters long ("Rand.lms") so we just cannot shorten this file
            }
            else
            {
                // Result has a filename, so gotta keep it
                if (root.Length + 4 + dirs[lastDir].Length > maxLength)
                {
                    // Cut back on filename characters if need be
                    root += "...\\";
                    int fileLen = dirs[lastDir].Length;
                    // A filename shorter than six characters is never cut, even when the result
                    // stays over maxLength.
                    if (fileLen < 6)
                        return root + dirs[lastDir];
                    else
                    {
                        if (root.Length + 6 >= maxLength)
                            fileLen = 3;
                        else
                            fileLen = maxLength - root.Length - 3;
                        return root + dirs[lastDir].Substring(0, fileLen) + "...";
                    }
                }
                else if (dirs.GetLength(0) == 2)
                {
                    // Rather than shortening the one remaining path segment, we can just prepend it with an elipses
                    return root + "...\\" + dirs[1];
                }
                else
                {
                    int maxDirLen = 0;
                    int maxDir = 0;

                    // Find the largest folder to cut
                    // Root folder can also get a chopn()
                    for (int i = 0; i < lastDir; i++) // note "<"
                    {
                        if (dirs[i].Length > maxDirLen)
                        {
                            maxDir = i;
                            maxDirLen = dirs[i].Length;
                        }
                    }
                    // try chopping just the biggest folder first.  
                    int sizeWithoutCut = pathname.Length - maxDirLen + 3;
                    int maxHi = maxDir + 1;
                    // Widens the cut one folder at a time, alternating left and right, and counts
                    // each as its length minus one. It stops once the path fits or no more folders
                    // are left.
                    while (sizeWithoutCut > maxLength)
                    {
                        if (maxDir > 0)
                        {
                            sizeWithoutCut -= (dirs[--maxDir].Length-1);
                        }
                        if (sizeWithoutCut <= maxLength)
                            break;

                        if (maxHi < lastDir)
                        {
                            sizeWithoutCut -= (dirs[maxHi++].Length-1);
                        }
                        if (maxDir == 0 && maxHi == lastDir)
                            break;

                    } 

                    for (int i = 0; i < maxDir; i++)
                    {
                        // Folders are rebuilt with a backslash, so forward-slash separators in the
                        // input come out as backslashes.
                        root += dirs[i] + '\\';
                    }
                    root += "...\\";
                    for (int i = maxHi; i < lastDir; i++)
                    {
                        root += dirs[i] + '\\';
                    }
                    return root + dirs[lastDir];
                }
            }
            return pathname;
        }


    }
}
