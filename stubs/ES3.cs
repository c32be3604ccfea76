// Stands in for the Easy Save 3 asset (ES3), which no package registry serves: keys and values in
// one plain file, the project's save file.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class ES3
{
    // The project's save file, in the data folder.
    static string FilePath => Path.Combine (Application.dataPath, "data.bbk");

    static Dictionary<string, string> Read () => !File.Exists (FilePath) ? new Dictionary<string, string> ()
        : File.ReadAllLines (FilePath).Select (line => line.Split ('=', 2)).ToDictionary (pair => pair[0], pair => pair[1]);

    public static void Save<T> (string key, T value)
    {
        Dictionary<string, string> data = Read ();
        data[key] = System.Convert.ToString (value, CultureInfo.InvariantCulture);
        Directory.CreateDirectory (Application.dataPath);
        File.WriteAllLines (FilePath, data.Select (pair => pair.Key + "=" + pair.Value));
    }

    public static bool KeyExists (string key) => Read ().ContainsKey (key);

    /// <summary>A key that was never saved throws.</summary>
    public static T Load<T> (string key)
    {
        if (!Read ().TryGetValue (key, out string value))
            throw new KeyNotFoundException ("Key \"" + key + "\" was not found in file \"" + FilePath + "\"");
        return (T)System.Convert.ChangeType (value, typeof (T), CultureInfo.InvariantCulture);
    }
}
