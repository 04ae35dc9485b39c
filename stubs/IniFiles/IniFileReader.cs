// Stands in for IniFiles.dll (Gajatko.IniFiles), the INI file library: a forward-only reader that finds a section and then a key in it.
using System;
using System.IO;

namespace Gajatko.IniFiles
{
    /// <summary>
    /// Reads an INI file line by line. GotoSection moves past the section's header; GotoValue
    /// then looks for a key up to the next section.
    /// </summary>
    public class IniFileReader : IDisposable
    {
        private readonly StreamReader reader;

        public IniFileReader(string path)
        {
            reader = new StreamReader(path);
        }

        /// <summary>
        /// Moves to the first line after the header of that section; false when the file has no
        /// such section (the reader is then at the end).
        /// </summary>
        public bool GotoSection(string sectionName)
        {
            string line;
            while ((line = ReadLine()) != null)
            {
                if (string.Equals(SectionName(line), sectionName, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The key's entry in the current section, or null when the section ends before it.
        /// </summary>
        public IniFileValue GotoValue(string key)
        {
            string line;
            while ((line = ReadLine()) != null)
            {
                if (SectionName(line) != null)
                    return null;
                IniFileValue value = IniFileValue.Parse(line);
                if (value != null && string.Equals(value.Key, key, StringComparison.OrdinalIgnoreCase))
                    return value;
            }
            return null;
        }

        public void Close()
        {
            reader.Close();
        }

        void IDisposable.Dispose()
        {
            Close();
        }

        internal string ReadLine()
        {
            return reader.ReadLine();
        }

        /// <summary>
        /// The name of a "[Section]" line, or null for any other line.
        /// </summary>
        internal static string SectionName(string line)
        {
            string trimmed = line.Trim();
            if (trimmed.Length >= 2 && trimmed[0] == '[' && trimmed[trimmed.Length - 1] == ']')
                return trimmed.Substring(1, trimmed.Length - 2).Trim();
            return null;
        }
    }

    /// <summary>
    /// One "key=value" line of an INI file.
    /// </summary>
    public class IniFileValue
    {
        internal string Key;
        public string Value;

        /// <summary>
        /// The entry of a "key=value" line; null for comments (";" or "#"), blank lines and lines
        /// without "=".
        /// </summary>
        internal static IniFileValue Parse(string line)
        {
            string trimmed = line.Trim();
            int eq = trimmed.IndexOf('=');
            if (trimmed.Length == 0 || trimmed[0] == ';' || trimmed[0] == '#' || eq <= 0)
                return null;
            IniFileValue value = new IniFileValue();
            value.Key = trimmed.Substring(0, eq).Trim();
            value.Value = trimmed.Substring(eq + 1).Trim();
            return value;
        }
    }
}
