// Stand-in for the Language localisation plugin: the key's text from the English string sheet
// that ships with the game (Languages/English.txt beside the program, one key=text a line).
using System;
using System.Collections.Generic;
using System.IO;

public static class Language
{
    static Dictionary<string, string> s_dicText;

    /// <summary>The key itself where the sheet has no such key.</summary>
    public static string Get(string key)
    {
        if (s_dicText == null)
        {
            s_dicText = new Dictionary<string, string>();
            foreach (string strLine in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Languages", "English.txt")))
            {
                int i = strLine.IndexOf('=');
                if (i > 0)
                    s_dicText[strLine.Substring(0, i)] = strLine.Substring(i + 1);
            }
        }
        string strText;
        return s_dicText.TryGetValue(key, out strText) ? strText : key;
    }
}
