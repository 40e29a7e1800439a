using System.Collections.Generic;

/// <summary>
/// The texts of the current UI language, looked up by key. The loader hands over one table per
/// language (the "lang" and "lang2" data of the datafiles bundle, merged); a later Set replaces
/// the table.
/// </summary>
public class Localization
{
    private static Dictionary<string, string> texts_ = new Dictionary<string, string>();

    public static void Set(string language, Dictionary<string, string> texts)
    {
        texts_ = texts;
    }

    /// <summary>
    /// A key without text gives an empty text (callers such as hlpResponseError show nothing then).
    /// With useLoginTexts, such a key is looked up in the login texts (Resources "Lang/lang_login"),
    /// which are there before the language tables load.
    /// </summary>
    public static string Get(string key, bool useLoginTexts = false)
    {
        string text;
        if (!string.IsNullOrEmpty(key) && texts_.TryGetValue(key, out text))
        {
            return text;
        }
        if (useLoginTexts && !string.IsNullOrEmpty(key))
        {
            return LoginAsset.GetLoginPhaseText(key);
        }
        return string.Empty;
    }
}
