/*
 * Plain data holder whose public fields are all set in the constructor to empty collections, an
 * empty string, zero, false or the xgame app name, so readers need no null checks.
 */
using System.Collections.Generic;

public class VersionData
{
    public VersionData()
    {
        versions = new List<string>();
        announce = "";
        platform = 0;

        m_appName = EnumAppName.xgame;

        act_pop_versions = new Dictionary<string, int>();

        m_packageInfo = new Dictionary<string, string>();
        // Nothing in this class changes these fields after construction.
        m_questionnaireBeginTime = 0;
        m_questionnaireClicked = false;
    }

    public Dictionary<string, int> act_pop_versions;
    public string announce;
    public EnumAppName m_appName;
    public Dictionary<string, string> m_packageInfo;
    public int m_questionnaireBeginTime;
    public bool m_questionnaireClicked;
    public int platform;
    public List<string> versions;
}
