/*
 * Holds one pending update: the UpdateBase that runs it, the file description it will download, a
 * version string and an integer game code.
 */
using XGameUpdateData;

public class CUpdateManager
{
    public UpdateBase m_updateBase;
    public XGameUpdateData.UpdateInfo m_updateInfo;

    public int m_gameEnum;

    public string m_version;

    public CUpdateManager(UpdateBase updateBase, XGameUpdateData.UpdateInfo updateInfo, string version,int gameEnum)
    {
        m_updateBase = updateBase;
        m_updateInfo = updateInfo;
        m_version = version;
        m_gameEnum = gameEnum;
    }
}
