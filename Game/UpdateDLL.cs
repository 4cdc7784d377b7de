/*
 * DLL-type update that reuses the base download-and-unzip flow. Its EndUpdate ORs the reboot flag
 * into the result before reporting, whatever the outcome, so the flag is set even alongside error
 * flags.
 */
using XGameUpdateData;
using UnityEngine;


public class UpdateDLL : UpdateBase
{

    public override void Init(int current, int totalIndex, string version, string downloadPath)
    {
        base.Init(current, totalIndex, version, downloadPath);
        m_updateType = UpdateType.DLL;
    }

    public override void Release()
    {
        base.Release();
    }

    public override void BeginUpdate(XGameUpdateData.UpdateInfo updateInfo, UpdateEndCB endCallBack)
    {
        base.BeginUpdate(updateInfo, endCallBack);

        DownloadUpdateFiles();
    }

    public override void EndUpdate()
    {
        m_updateResult |= (int)UpdateResult.ASSETS_UPDATE_EXE_REBOOT;
        base.EndUpdate();
    }
}
