using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Shared helpers: strings, time texts, files under the writable path, components and distances.
/// </summary>
public static class TortaDorTools
{
    public enum AxleType
    {
        x,
        y,
        z,
    }

    /// <summary>
    /// Writable folder (persistent data path with a trailing separator).
    /// </summary>
    public static string AvailablePath = "";
    public static string StreamPath = "";
    static Dictionary<string, float> m_campTimes = new Dictionary<string, float>();

    public static string AssembleStr(params object[] strs)
    {
        return string.Concat(strs);
    }

    public static string LinkStr(params object[] strs)
    {
        return string.Concat(strs);
    }

    /// <summary>
    /// The first call with a tag starts timing, the second logs the time since.
    /// </summary>
    public static void LogCampTime(string tag)
    {
        float start;
        if (m_campTimes.TryGetValue(tag, out start))
        {
            m_campTimes.Remove(tag);
            CDebug.Log(tag + " cost " + (Time.realtimeSinceStartup - start));
        }
        else
        {
            m_campTimes[tag] = Time.realtimeSinceStartup;
        }
    }

    public static void PvpDebug(params object[] msgs)
    {
        CDebug.Log("[PVP] " + string.Join(" ", msgs));
    }

    public static T GetOrAddComponent<T>(GameObject gb) where T : Component
    {
        T comp = gb.GetComponent<T>();
        if (comp == null)
        {
            comp = gb.AddComponent<T>();
        }
        return comp;
    }

    public static T GetComponent<T>(GameObject gb) where T : Component
    {
        return gb == null ? null : gb.GetComponent<T>();
    }

    public static void SetActive(GameObject gb, bool active)
    {
        if (gb != null)
        {
            gb.SetActive(active);
        }
    }

    public static void SetCameraDepth(Camera cam, float depth)
    {
        if (cam != null)
        {
            cam.depth = depth;
        }
    }

    public static bool JsonDataContainsKey(LitJson.JsonData data, string key)
    {
        if (data == null || !data.IsObject)
        {
            return false;
        }
        return ((System.Collections.IDictionary)data).Contains(key);
    }

    /// <summary>
    /// Distance with the given axis left out.
    /// </summary>
    public static float Get2DDistance(Vector3 a, Vector3 b, AxleType ignore = AxleType.y)
    {
        if (ignore == AxleType.x) { a.x = 0; b.x = 0; }
        else if (ignore == AxleType.y) { a.y = 0; b.y = 0; }
        else { a.z = 0; b.z = 0; }
        return Vector3.Distance(a, b);
    }

    /// <summary>
    /// Distance to the monster's edge: its CharacterController's radius (times its size, the z scale) off.
    /// </summary>
    public static float Get2MonsterDis(Vector3 pos, Transform monster)
    {
        CharacterController cc = monster.GetComponent<CharacterController>();
        return Get2DDistance(pos, monster.position, AxleType.y) - (cc != null ? cc.radius * monster.localScale.z : 0);
    }

    public static float Get2MonsterDis(Transform trans, Transform monster)
    {
        return Get2MonsterDis(trans.position, monster);
    }

    public static Vector2 ListToVect2(List<int> list)
    {
        Vector2 v = Vector2.zero;
        if (list != null && list.Count > 0) v.x = list[0];
        if (list != null && list.Count > 1) v.y = list[1];
        return v;
    }

    public static bool IsNumString(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return false;
        }
        foreach (char c in str)
        {
            if (c < '0' || c > '9') return false;
        }
        return true;
    }

    /// <summary>
    /// Text width in characters: a character outside ASCII counts 2.
    /// </summary>
    public static int GetCharacterCount(string str)
    {
        int count = 0;
        foreach (char c in str)
        {
            count += c > 127 ? 2 : 1;
        }
        return count;
    }

    public static string EZSubString(string str, int start, int length)
    {
        if (start >= str.Length) return "";
        return str.Substring(start, Math.Min(length, str.Length - start));
    }

    public static string GetChineseNumeric(int num)
    {
        string[] digits = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九", "十" };
        if (num >= 0 && num <= 10) return digits[num];
        if (num < 20) return "十" + digits[num - 10];
        if (num < 100) return digits[num / 10] + "十" + (num % 10 == 0 ? "" : digits[num % 10]);
        return num.ToString();
    }

    public static string GetStar(int star)
    {
        return new string('★', Math.Max(0, star));
    }

    public static long GetNowUnixTime()
    {
        return TimerSys.Instance.GetCurrentDateTimeLong();
    }

    /// <summary>
    /// Seconds from the given unix time to now: negative while it lies ahead.
    /// </summary>
    public static long GetTimeInterval(long time)
    {
        return GetNowUnixTime() - time;
    }

    public static DateTime ConvertIntDateTime(long time)
    {
        return TimerSys.Instance.GetDateByUtcTime(time);
    }

    /// <summary>
    /// A unix time as a server local date and time.
    /// </summary>
    public static string GetTimeStr(long time)
    {
        return ConvertIntDateTime(time).ToString("yyyy-MM-dd HH:mm");
    }

    public static string GetTimeStrHourMinSec(long sec)
    {
        sec = Math.Max(0, sec);
        return string.Format("{0:D2}:{1:D2}:{2:D2}", sec / 3600, sec / 60 % 60, sec % 60);
    }

    public static string GetTimeStrMinSec(long sec)
    {
        sec = Math.Max(0, sec);
        return string.Format("{0:D2}:{1:D2}", sec / 60, sec % 60);
    }

    public static string GetTimeStrDayHourMin(long sec)
    {
        sec = Math.Max(0, sec);
        return string.Format("{0}d {1:D2}:{2:D2}", sec / 86400, sec / 3600 % 24, sec / 60 % 60);
    }

    public static string GetTimeStrByType(long sec, TortaDorTimeStrEnum type)
    {
        sec = Math.Max(0, sec);
        return string.Format("{0}d {1:D2}:{2:D2}:{3:D2}", sec / 86400, sec / 3600 % 24, sec / 60 % 60, sec % 60);
    }

    public static string GetSecToStr(long sec)
    {
        return GetTimeStrHourMinSec(sec);
    }

    public static string SecTo_xx_xx_xx(long sec)
    {
        return GetTimeStrHourMinSec(sec);
    }

    public static string GetSecToMSStr(long sec)
    {
        return GetTimeStrMinSec(sec);
    }

    /// <summary>
    /// mm:ss under an hour, else hh:mm:ss.
    /// </summary>
    public static string GetSecToShortStr(long sec)
    {
        return sec < 3600 ? GetTimeStrMinSec(sec) : GetTimeStrHourMinSec(sec);
    }

    /// <summary>
    /// Time left as text; with showDay, a day count in front once it is a day or more.
    /// </summary>
    public static string GetLeftTimeStr(long sec, bool showDay = false)
    {
        if (showDay && sec >= 86400)
        {
            return GetTimeStrDayHourMin(sec);
        }
        return GetTimeStrHourMinSec(sec);
    }

    public static string GetMD5(string str)
    {
        return CFileTools.GetMD5(str);
    }

    public static string GenMD5(string path)
    {
        return CFileTools.GenMD5(path);
    }

    public static byte[] ReadFile(string path)
    {
        return CFileTools.ReadFile(path);
    }

    public static byte[] ReadFileStream(string path)
    {
        return CFileTools.ReadFileStream(path);
    }

    public static bool SaveFiles(string path, byte[] data)
    {
        return CFileTools.SaveFiles(path, data);
    }

    public static void SaveFile<T>(string name, T data)
    {
        CFileTools.SaveFile(name, data);
    }

    public static T LoadFile<T>(string name)
    {
        return CFileTools.LoadFile<T>(name);
    }

    public static string GetResPath(UpdateType type, string name, string suffix = "")
    {
        return CFileTools.GetResPath(type, name, suffix);
    }

    public static string getFileHash(string fileName)
    {
        return CFileTools.getFileHash(fileName);
    }

    /// <summary>
    /// Text of a Lua file from the update or streaming folder; "" when it is missing.
    /// </summary>
    public static string ReadLua(string fileName)
    {
        string path = GetResPath(UpdateType.Lua, fileName);
        if (!File.Exists(path))
        {
            return "";
        }
        return Encoding.UTF8.GetString(ReadFile(path));
    }

    static readonly byte[] m_desKey = Encoding.ASCII.GetBytes("TortaDor");

    /// <summary>
    /// A number Lua keeps, as DES-encrypted bytes.
    /// </summary>
    public static byte[] LuaEncryptDES(double value)
    {
        using (DES des = DES.Create())
        {
            byte[] data = BitConverter.GetBytes(value);
            return des.CreateEncryptor(m_desKey, m_desKey).TransformFinalBlock(data, 0, data.Length);
        }
    }

    public static double LuaDecryptDES(byte[] value)
    {
        using (DES des = DES.Create())
        {
            return BitConverter.ToDouble(des.CreateDecryptor(m_desKey, m_desKey).TransformFinalBlock(value, 0, value.Length), 0);
        }
    }

    public static tools.MapData.ReqMapItem CopyReqMapItem(tools.MapData.ReqMapItem item)
    {
        return ProtoBuf.Serializer.DeepClone(item);
    }

    /// <summary>
    /// Skill values by level: a * level + b.
    /// </summary>
    public static float CalculateByFormulaID(int formulaID, int level, float a, float b)
    {
        return a * level + b;
    }

    /// <summary>
    /// Real-time PVP damage goes through AdjustRTPVPDamage.
    /// </summary>
    public static bool CheckNeedAdjustDamage()
    {
        return RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsRTPVPState();
    }

    /// <summary>
    /// Damage in real-time PVP: at most the target's current HP.
    /// </summary>
    public static float AdjustRTPVPDamage(float skillValue, Creature target, long damage, float crit)
    {
        return Math.Min(damage, target.m_creatureData.m_currentHP);
    }

    /// <summary>
    /// Whether the assets come from the all-in-one asset bundle (mobile builds, or forced).
    /// </summary>
    public static bool CheckLoadAllAB()
    {
        return Constants.FORCE_LOAD_AB || Application.platform == RuntimePlatform.Android
            || Application.platform == RuntimePlatform.IPhonePlayer;
    }

    /// <summary>
    /// Moves trans to the place of toTrans in the given time, then calls cb.
    /// </summary>
    public static void AddTweenPosition(Transform trans, Transform toTrans, float duration, EventDelegate.Callback cb)
    {
        Vector3 pos = trans.parent == null ? toTrans.position : trans.parent.InverseTransformPoint(toTrans.position);
        TweenPosition tween = TweenPosition.Begin(trans.gameObject, duration, pos);
        tween.onFinished.Add(new EventDelegate(cb));
    }

    /// <summary>
    /// Effects of the pet's equipment, each at the place its table row names.
    /// </summary>
    public static void CheckPetNeedAddFx(Transform petTrans, int petID, List<tortador.Equiped> equiped, float scale = 1f)
    {
        for (int i = 0; i < equiped.Count; i++)
        {
            zenrelin.ResPetEquip res = ResourceSys.Instance.GetEntry<zenrelin.ResPetEquipList>(equiped[i].ID) as zenrelin.ResPetEquip;
            if (res != null && !string.IsNullOrEmpty(res.fxname))
            {
                AddPetEquipFx(petTrans, res.fxname, res.fxpos, res.fxboneName, scale);
            }
        }
    }

    public static void AddPetEquipFx(Transform petTrans, string fxName, int fxPos, string fxboneName, float scale)
    {
        Transform parent;
        Vector3 pos;
        CGBTools.CaculateFxTaget(fxPos, petTrans, fxboneName, out parent, out pos);
        if (parent == null || TortaDorUITools.GetTrans(parent, fxName) != null)
        {
            return;
        }
        GameObject fx = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, fxName, RessStorgeType.RST_Never);
        if (fx == null)
        {
            return;
        }
        fx.name = fxName;
        fx.transform.parent = parent;
        fx.transform.localPosition = pos;
        fx.transform.localEulerAngles = Vector3.zero;
        fx.transform.localScale = Vector3.one * scale;
        fx.SetActive(true);
    }

    /// <summary>
    /// Name of the first parent of gb whose name contains the text; "" when none does.
    /// </summary>
    public static string GetParTransName(GameObject gb, string contain)
    {
        for (Transform t = gb.transform.parent; t != null; t = t.parent)
        {
            if (t.name.Contains(contain))
            {
                return t.name;
            }
        }
        return "";
    }

    /// <summary>
    /// The rewards in the reward window (wancheng_ui_window), as the treasure tower's grid rewards show; its
    /// closing shows the bag changes held back meanwhile (the tower's box sets PackSys.m_isNeedDelayRefresh).
    /// </summary>
    public static void ShowRewardList(List<tortador.CSItem> items)
    {
        List<RewardItem> rewards = new List<RewardItem>();
        foreach (tortador.CSItem item in items)
        {
            rewards.Add(new RewardItem(item.id, item.num));
        }
        HandleTaskResultWindow.m_okCallBack = (p1, p2) => PackSys.CreateInstance().showDelayBagChangeData();
        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", rewards));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, 0, "");
    }

    /// <summary>
    /// Sets the simulation space (0 local, 1 world) of every particle system under trans.
    /// </summary>
    public static void SetParticleSimulationSpace(Transform trans, int type)
    {
        if (trans == null) return;
        foreach (ParticleSystem ps in trans.GetComponentsInChildren<ParticleSystem>(true))
        {
            ps.simulationSpace = (ParticleSystemSimulationSpace)type;
        }
    }

    /// <summary>
    /// The server's current date and time, as shown for the WoLong fund.
    /// </summary>
    public static string GetWoLongJiJinTimeStr()
    {
        return GetTimeStr(GetNowUnixTime());
    }
}
