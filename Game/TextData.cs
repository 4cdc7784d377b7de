/*
 * Looks up localized strings by ID in ResTextList and turns literal backslash-n pairs into
 * newlines. For Arabic it also rewrites [STR0] to [STR9] as #STR0# to #STR9# and moves a lone
 * trailing colon to the front. A missing ID gives "[NO LABEL]" plus the ID. The params overloads
 * then replace numbered placeholders with the given strings, and text made only of digits is
 * treated as an ID.
 */
using System;
using System.Linq;
using zenrelin;

public class TextData
{

    //获得文本
    public static string GetText(EnumText enumText)
    {
        return GetText((int)enumText);
    }

    //获得文本
    public static string GetText(long id)
    {
        // The long ID is narrowed to int before the lookup.
        return GetText((int)id);
    }

    public static String GetText(long id, params string[] stringArray)
    {
        return GetText((int)id, stringArray);
    }

    //获得文本
    public static string GetText(int id)
    {
        string retString = "";
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        var textInfo = resourceSys.GetEntry<ResTextList>(id) as zenrelin.ResText;
        if (textInfo != null)
        {
            retString = textInfo.text.Replace("\\n", "\n");
            if (LocalSys.Instance.Language == EnumLocalLanguage.arab)
            {
                for (int i = 0; i < 10; i++)
                {
                    retString = retString.Replace(("[STR" + i + "]"), ("#STR" + i) + "#");
                }

                //如果文本以英文冒号结尾的话，那么倒转无效，因此，要先将英文冒号倒转，然后移动到文本头部
                if (retString.Contains(":") && retString.IndexOf(":") == retString.Length - 1)
                {
                    retString = ":" + retString.Split(':')[0];
                }
            }
        }
        else
        {
            retString = "[NO LABEL]" + id;
        }
        return retString;
    }
    //获得文本
    public static String GetText(EnumText enumText, params string[] stringArray)
    {
        return GetText((int)enumText, stringArray);
    }

    //获得文本
    //stringArray为补充的字符串
    public static String GetText(int id, params string[] stringArray)
    {
        string retString = "";
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        var textInfo = resourceSys.GetEntry<ResTextList>(id) as zenrelin.ResText;
        if (textInfo != null)
        {
            retString = textInfo.text.Replace("\\n", "\n");
            if (LocalSys.Instance.Language == EnumLocalLanguage.arab)
            {
                for (int i = 0; i < 10; i++)
                {
                    retString = retString.Replace(("[STR" + i + "]"), ("#STR" + i) + "#");
                }
                //如果文本以英文冒号结尾的话，那么倒转无效，因此，要先将英文冒号倒转，然后移动到文本头部
                if (retString.Contains(":") && retString.IndexOf(":") == retString.Length - 1)
                {
                    retString = ":" + retString.Split(':')[0];
                }
            }
        }
        else
        {
            retString = "[NO LABEL]" + id;
        }
        // The resolved text goes through the string overload, so an entry whose text is all digits
        // is looked up again as an ID.
        return GetText(retString, stringArray);
    }

    //纯数字不走多语言系统
    public static String GetText(string text, params string[] stringArray)
    {
        int temp_id = 0;
        // GetText("1001", a) behaves like GetText(1001, a).
        if (int.TryParse(text, out temp_id))
        {
            return GetText(temp_id, stringArray);
        }

        // Only as many placeholders as there are given strings are replaced; higher-numbered ones
        // stay in the text.
        for (int index = 0; index < stringArray.Length; index++)
        {
          
            //替换原有文本中[STR0],[STR1],...字符串
            string str = "";
            // Arabic prefers [STRn] when it is present and falls back to #STRn#. Other languages
            // replace only #STRn#, so "Hi #STR0#" with Bob gives "Hi Bob" while a [STR0] would
            // stay as it is.
            if (LocalSys.Instance.IsArab)
            {
                //针对OL
                str = string.Format("[STR{0}]", index.ToString());
                if (text.IndexOf(str) < 0)
                {
                    str = string.Format("#STR{0}#", index.ToString());
                }

                //如果文本以英文冒号结尾的话，那么倒转无效，因此，要先将英文冒号倒转，然后移动到文本头部
                if (text.Contains(":") && text.IndexOf(":") == text.Length - 1)
                {                    
                    text = ":" + text.Split(':')[0];
                }
            }
            else
            {
                str = string.Format("#STR{0}#", index.ToString());
            }
            text = text.Replace(str, stringArray[index]);
        }
        return text;
    }
}
