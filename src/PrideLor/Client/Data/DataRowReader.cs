using System.Collections.Generic;
using UnityEngine;

namespace PrideLor.Client.Data
{
    /// <summary>
    /// Reads the lines and fields of a text asset under Resources, such as a Data/ table.
    /// </summary>
    public static class DataRowReader
    {
        /// <summary>
        /// Each line of the asset without its '\r'; none when the asset is missing.
        /// </summary>
        public static IEnumerable<string> Lines(string path)
        {
            TextAsset asset = Resources.Load(path) as TextAsset;
            if (asset != null)
            {
                foreach (string line in asset.text.Split('\n'))
                {
                    yield return line.TrimEnd('\r');
                }
            }
        }

        /// <summary>
        /// The lines that split at every separator into exactly fieldCount fields; other lines are passed over.
        /// </summary>
        public static IEnumerable<string[]> Rows(string path, char separator, int fieldCount)
        {
            foreach (string line in Lines(path))
            {
                string[] fields = line.Split(separator);
                if (fields.Length == fieldCount)
                {
                    yield return fields;
                }
            }
        }
    }
}
