/*
 * Parses a tab-separated text asset into a dictionary per id, keyed by the header's column names.
 * The getters keep cells as strings and parse them only when asked, in the invariant culture.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// A data table under Resources: a header row of column names, then a row per id, cells split by
/// tabs.
/// </summary>
public class TableReader
{
    private Dictionary<int, Dictionary<string, string>> rows = new Dictionary<int, Dictionary<string, string>>();

    public TableReader(string tableName)
    {
        // Removing \r first lets files with Windows line endings split cleanly on \n.
        string[] lines = Resources.Load<TextAsset>(tableName).text.Replace("\r", "").Split('\n');
        string[] header = lines[0].Split('\t');
        for (int i = 1; i < lines.Length; i++)
        {
            if (lines[i].Trim().Length == 0)
                continue;
            string[] cells = lines[i].Split('\t');
            Dictionary<string, string> row = new Dictionary<string, string>();
            for (int c = 0; c < header.Length; c++)
            {
                // A short row gets empty strings for its missing columns, and GetInt or GetFloat
                // throw a FormatException on those.
                row[header[c]] = c < cells.Length ? cells[c].Trim() : "";
            }
            // The id is taken from the first cell, so a later row with the same id replaces the
            // earlier one.
            rows[int.Parse(cells[0])] = row;
        }
    }

    public string GetString(int id, string column)
    {
        return rows[id][column];
    }

    public int GetInt(int id, string column)
    {
        return int.Parse(GetString(id, column), CultureInfo.InvariantCulture);
    }

    public float GetFloat(int id, string column)
    {
        return float.Parse(GetString(id, column), CultureInfo.InvariantCulture);
    }
}
