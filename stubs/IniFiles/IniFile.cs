// Stands in for IniFiles.dll (Gajatko.IniFiles), the INI file library: an INI file held in memory, read from and saved to disk.
using System;
using System.Collections.Generic;
using System.IO;

namespace Gajatko.IniFiles
{
    /// <summary>
    /// An INI file in memory: sections in file order, each with its keys in file order.
    /// </summary>
    public class IniFile
    {
        private readonly List<IniFileSection> sections = new List<IniFileSection>();

        /// <summary>
        /// The section of that name; a section that does not exist yet is added at the end.
        /// </summary>
        public IniFileSection this[string sectionName]
        {
            get
            {
                foreach (IniFileSection section in sections)
                {
                    if (string.Equals(section.Name, sectionName, StringComparison.OrdinalIgnoreCase))
                        return section;
                }
                IniFileSection added = new IniFileSection(sectionName);
                sections.Add(added);
                return added;
            }
        }

        /// <summary>
        /// Reads every section and key of the file. Lines before the first section and lines
        /// that are neither a section, a key nor a comment are skipped.
        /// </summary>
        public static IniFile FromFile(string path)
        {
            IniFile file = new IniFile();
            using (IniFileReader reader = new IniFileReader(path))
            {
                IniFileSection section = null;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string name = IniFileReader.SectionName(line);
                    if (name != null)
                    {
                        section = file[name];
                        continue;
                    }
                    IniFileValue value = IniFileValue.Parse(line);
                    if (value != null && section != null)
                        section[value.Key] = value.Value;
                }
            }
            return file;
        }

        /// <summary>
        /// Writes the whole file anew: "[Section]" lines, each followed by its "key=value" lines.
        /// </summary>
        public void Save(string path)
        {
            using (StreamWriter writer = new StreamWriter(path, false))
            {
                foreach (IniFileSection section in sections)
                {
                    writer.WriteLine("[" + section.Name + "]");
                    foreach (KeyValuePair<string, string> pair in section.Values)
                        writer.WriteLine(pair.Key + "=" + pair.Value);
                }
            }
        }
    }

    /// <summary>
    /// One section of an IniFile: its keys and values in file order.
    /// </summary>
    public class IniFileSection
    {
        internal readonly string Name;
        internal readonly List<KeyValuePair<string, string>> Values = new List<KeyValuePair<string, string>>();

        internal IniFileSection(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The value of the key, null when it is missing; setting a missing key adds it.
        /// </summary>
        public string this[string key]
        {
            get
            {
                int i = IndexOf(key);
                return i < 0 ? null : Values[i].Value;
            }
            set
            {
                int i = IndexOf(key);
                if (i < 0)
                    Values.Add(new KeyValuePair<string, string>(key, value));
                else
                    Values[i] = new KeyValuePair<string, string>(Values[i].Key, value);
            }
        }

        private int IndexOf(string key)
        {
            for (int i = 0; i < Values.Count; i++)
            {
                if (string.Equals(Values[i].Key, key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
