/*
 * Asset-bundle update: Init tags the updater as UpdateType.AssetsBundle, and BeginUpdate runs the
 * base setup, which stores the info and paths, before starting the shared download-and-unzip
 * coroutine.
 */
using XGameUpdateData;
using UnityEngine;

public class UpdateStreamingAssets : UpdateBase
{

    public override void Init(int current, int totalIndex, string version, string downloadPath)
    {
        base.Init(current, totalIndex, version, downloadPath);
        m_updateType = UpdateType.AssetsBundle;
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
        base.EndUpdate();
    }
}
