// Stand-in for UnityEngine.PlayerPrefs: keys and values kept in one plain text file,
// PlayerPrefs.txt in PlayerPrefs.folder, one "key=value" line each. Save writes the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// Set by the host; the values are read again from the new folder.
        /// </summary>
        public static string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "construction-vehicles");

        static Dictionary<string, string> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(folder, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values()
        {
            if (values == null || loadedFrom != folder)
            {
                loadedFrom = folder;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                {
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int split = line.IndexOf('=');
                        if (split > 0)
                        {
                            values[line.Substring(0, split)] = line.Substring(split + 1);
                        }
                    }
                }
            }
            return values;
        }

        public static int GetInt(string key, int defaultValue)
        {
            string value;
            int number;
            return Values().TryGetValue(key, out value) && int.TryParse(value, out number) ? number : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values()[key] = value.ToString();
        }

        public static void DeleteKey(string key)
        {
            Values().Remove(key);
        }

        /// <summary>
        /// Only this call writes the file, unlike Unity, which also saves PlayerPrefs when the
        /// application quits normally.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllLines(FilePath, Values().Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}
