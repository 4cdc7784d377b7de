using UnityEngine;

/// <summary>
/// Cutscene (剧情) messages: the payloads of the cutscene events (static objects, subtitles) and
/// the teaching pauses. ms_isFirstRun tells whether this is the first run on the device, when the
/// opening cutscene level is played before character creation; it ends when the systems start.
/// </summary>
public class CCutSceneSys : ISystem
{
    const string FIRST_RUN_KEY = "CutSceneFirstRun";
    public static bool ms_isFirstRun
    {
        // The opening level is played only when its map is there (it is not shipped).
        get { return PlayerPrefs.GetInt(FIRST_RUN_KEY, 1) == 1 && System.IO.File.Exists(TortaDorTools.GetResPath(UpdateType.MapFile, "yinzi")); }
    }

    /// <summary>
    /// The teaching pause ids of the CutScenePause event that gate the buttons.
    /// </summary>
    public enum CutScenePause
    {
        CSP_None = 0,
        CSP_Skill1 = 3,
        CSP_Roll = 4,
    }

    /// <summary>
    /// Payload of CutSceneStaticObjectEvent and CutSceneBombTower: static object type 0 is an
    /// exploding stone, of explode type 0 (snow layer) or 1 (cannon).
    /// </summary>
    public class StaticObjectMsg
    {
        public int m_staticObjectType;
        public int m_explodeType;
    }

    /// <summary>
    /// Payload of CutSceneSubtitle: display type 0 is the bottom label, any other the second one.
    /// </summary>
    public class SubtitleData
    {
        public int m_displayeType;
        public int m_text;
        public int m_fontSize;
        public bool m_isTypeWriter;
        public int m_numCharacter;
        public float m_duration;
    }

    public override void Init()
    {
        base.Init();
        PlayerPrefs.SetInt(FIRST_RUN_KEY, 0);
        PlayerPrefs.Save();
    }
}
