// Stand-in for the Google Play expansion-file (OBB) downloader plugin: the expansion files live in a folder on disk.
using System.IO;
using UnityEngine;

/// <summary>
/// The expansion-file folder is "obb/&lt;bundle identifier&gt;" under Application.persistentDataPath.
/// The main expansion file is the file "main.&lt;version code&gt;.&lt;bundle identifier&gt;.obb" in
/// that folder, any version code (the last by name when there are several).
/// There is no store to download it from: FetchOBB logs that, and the file counts as fetched once
/// the host puts it in the folder.
/// </summary>
public class GooglePlayDownloader
{
    public static string GetExpansionFilePath()
    {
        return Path.Combine(Path.Combine(Application.persistentDataPath, "obb"), Application.bundleIdentifier);
    }

    /// <summary>
    /// The path of the main expansion file in expansionFilePath, or null when it is not there.
    /// </summary>
    public static string GetMainOBBPath(string expansionFilePath)
    {
        if (string.IsNullOrEmpty(expansionFilePath) || !Directory.Exists(expansionFilePath))
        {
            return null;
        }
        string[] files = Directory.GetFiles(expansionFilePath, "main.*." + Application.bundleIdentifier + ".obb");
        if (files.Length == 0)
        {
            return null;
        }
        System.Array.Sort(files, System.StringComparer.Ordinal);
        return files[files.Length - 1];
    }

    public static void FetchOBB()
    {
        Debug.Log("GooglePlayDownloader: no store to fetch the main expansion file from; waiting for it in " + GetExpansionFilePath());
    }
}
