/*
 * Bridges C# and page script in the web view. Outbound calls build JSON with LitJson, escape it
 * into a single-quoted JavaScript string literal, and evaluate a named page function through
 * WebViewBehavior.EvaluateJS. Inbound messages reach CallCSharpFunc as text with a '#' separator.
 * The JSON after the separator names a target in "to" and carries an array of calls in "data",
 * which go either to SendRequestAward or to client-side actions such as closing the notice window
 * or showing rewards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LitJson;
using tortador;

public  class JsBrigeBackup
{
    public static void CallJSFunc()
    {
        string json_data = GenActivityInfoJson();
        json_data = EscapeJsString(json_data);        //替换掉转义符号
        WebViewBehavior.EvaluateJS("SetActivityInfo('" + json_data + "')");
    }

    public static void CallJSFunc(int id, int type, string ret, string context)
    {
        // The result is a one-element JSON array, for example
        // [{"id":1,"type":2,"ret":"ok","context":"x"}].
        string json_data = GenRequestResult(id, type, ret, context);
        json_data = EscapeJsString(json_data);        //替换掉转义符号
        WebViewBehavior.EvaluateJS("SetRequestResult('" + json_data + "')");
    }

    public static  void CallBackJS(string data)
    {
        // Raw text, not JSON, is escaped and handed to the page's CallBackJS.
        WebViewBehavior.EvaluateJS("CallBackJS('" + EscapeJsString(data) + "')");
    }

    private static string EscapeJsString(string s)
    {
        // Null becomes an empty literal instead of throwing.
        if (s == null)
            return "";
        StringBuilder sb = new StringBuilder(s.Length);
        foreach (char c in s)
        {
            switch (c)
            {
                // Backslashes, both quote characters and line breaks are escaped, so the text
                // cannot end the surrounding '...' literal or the statement.
                case '\\': sb.Append("\\\\"); break;
                case '\'': sb.Append("\\'"); break;
                case '"': sb.Append("\\\""); break;
                case '\n': sb.Append("\\n"); break;
                case '\r': sb.Append("\\r"); break;
                case '<': sb.Append("\\u003C"); break;
                // U+2028 and U+2029 are line terminators inside string literals in older
                // JavaScript, so they are escaped too.
                case '\u2028': sb.Append("\\u2028"); break;
                case '\u2029': sb.Append("\\u2029"); break;
                default:
                    if (c < 0x20)
                        sb.Append("\\u").Append(((int)c).ToString("X4"));
                    else
                        sb.Append(c);
                    break;
            }
        }
        return sb.ToString();
    }


    //获取请求返回的数据
    private static string GenRequestResult(int id, int type, string ret, string context)
    {
        StringBuilder sb = new StringBuilder();
        JsonWriter jw = new JsonWriter(sb);

        jw.WriteArrayStart();
        WriteRequestResult(ref jw, id, type, ret, context);
        jw.WriteArrayEnd();

        return sb.ToString();
    }

    private static void WriteRequestResult(ref JsonWriter jw, int id, int type, string ret, string context)
    {
        jw.WriteObjectStart();
        jw.WritePropertyName("id");
        jw.Write(id);
        jw.WritePropertyName("type");
        jw.Write(type);
        jw.WritePropertyName("ret");
        jw.Write(ret);
        jw.WritePropertyName("context");
        jw.Write(context);
        jw.WriteObjectEnd();
    }


    //获取活动的数据
    private static string GenActivityInfoJson()
    {
        return "";
    }

    private static void WriteActivity(ref JsonWriter jw, int id,  int type,  string context, string url, string name)
    {
        jw.WriteObjectStart();
        jw.WritePropertyName("id");
        jw.Write(id);
        jw.WritePropertyName("type");
        jw.Write(type);
        jw.WritePropertyName("data");
        jw.Write(context);
        jw.WritePropertyName("url");
        jw.Write(url);
        jw.WritePropertyName("name");
        jw.Write(name);
        jw.WriteObjectEnd();
    }

    /// <summary>
    /// All values, the id included, are written as JSON strings rather than numbers.
    /// </summary>
    private static void WriteActivity10001(ref JsonWriter jw)
    {
        jw.WriteObjectStart();
            jw.WritePropertyName("id");
            jw.Write("10001");
            jw.WritePropertyName("data");
            jw.WriteObjectStart();
                jw.WritePropertyName("progress");
                jw.Write("5");
                jw.WritePropertyName("max_progress");
                jw.Write("10");
            jw.WriteObjectEnd();  
        jw.WriteObjectEnd();  
    }

    //处理来js的请求
    public static void CallCSharpFunc(string json_str)
    {
        // Only the text between the first and second '#' is parsed. Anything before the first '#'
        // or after a second one is discarded.
        string[] list = json_str.Split('#');
        json_str = list[1];
        
        JsonData json_obj = JsonMapper.ToObject(json_str);
        JsonData args_json_array = json_obj["data"];

        int id = 0;
        int type = 0;
        string deal_func = "";
        JsonData args_json = null;

        // "to" selects the route, and any other value leaves the message unhandled.
        string to = (string)json_obj["to"];

        switch(to)
        {
            case "server":
                for(int i = 0; i < args_json_array.Count; ++i)
                {
                    JsonData one_json = args_json_array [i];
                    id = (int)one_json ["id"];
                    type = (int)one_json ["type"];
                    deal_func = (string)one_json ["func"];
                    args_json = one_json ["argc"];

                    // argc is re-serialised to JSON text and passed to SendRequestAward once per
                    // array element.
                    SendRequestAward(id,type,deal_func, args_json.ToJson());
                }
                break;
            case "client":
                for(int i = 0; i < args_json_array.Count; ++i)
                {
                    JsonData one_json = args_json_array [i];
                    deal_func = (string)one_json ["func"];
                    args_json = one_json ["argc"];
                    // Unknown func names match no case and are ignored.
                    switch (deal_func)
                    {
                        case "exit":
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.notice_ui_window, false);
                            break;
                        case "openRankWindow":
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.notice_ui_window, false);
                            // argc1 must be an integer, which is cast directly to RankEnum.
                            RankSys.Instance.OpenRankWindow((RankEnum)(int)args_json["argc1"]);
                            break;
                        case "GetItemNumById":
                            int num = PackSys.CreateInstance().GetItemByID((int)args_json["argc1"]).num;
                            // The item count goes back to the page through CallBackJS as plain
                            // text.
                            CallBackJS(num.ToString());
                            break;
                        case "ShowRewardWindow":
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.notice_ui_window, false);
                            List<RewardItem> rewardArry = new List<RewardItem>();
                            // For ShowRewardWindow, argc is itself an array of {id, num} objects,
                            // and the third RewardItem argument is always 0.
                            for(int j = 0; j < args_json.Count; j++)
                            {
                                rewardArry.Add(new RewardItem((int)args_json[j]["id"], (int)args_json[j]["num"], 0));
                            }
                            CCardSys.Instance.PushRewardData(rewardArry);
                            break;
                    }
                }
                break;
        }
       
    }

    private static void SendRequestAward(int id, int type, string deal, string argc)
    {
    }
}
