/*
 * Defines the update manifest. UpdateStruct groups server version entries, two lists of
 * full-package download URLs and per-version records. Each version lists per-app records, which in
 * turn list the individual UpdateInfo packages. Constructors and field initializers start every
 * list empty and most strings empty rather than null. UpdateInfo supplies the name, size, md5 and
 * language that UpdateBase checks and turns into download and unzip paths.
 */
using System.Collections.Generic;

namespace XGameUpdateData
{
    #region 更新文件结构

    //总结构
    public class UpdateStruct
    {
        public List<SvrInfo> svr_info = new List<SvrInfo>();
        public List<PackageURL> package_url = new List<PackageURL>();
        public List<PackageURL> fenbao_package_url = new List<PackageURL>();
 
        public List<UpdatePackageInfo> update_package_info;
        public UpdateStruct()
        {
            update_package_info = new List<UpdatePackageInfo>();
        }
    }

    //游戏服协议
    public class SvrInfo
    {
        public int appNameIndex = 1;
        public string version = "";
    }

    //整包下载协议
    public class PackageURL
    {
        public int platform;
        public string version = "";
        public string m_maxVersion = "";
        public string update_url = "";
        public string m_updateDesc = "";
    }

    // 一个版本
    public class UpdatePackageInfo
    {
        public string version;
        public List<AppUpdateInfo> app_update_info;

        public UpdatePackageInfo()
        {
            version = "";
            app_update_info = new List<AppUpdateInfo>();
        }
    }

    //一个app
    public class AppUpdateInfo
    {
        public int appNameIndex;
        public int m_testSvrID;
        public string version;
        public bool ignore;
        public string m_testSvrIDLs = "";
        public List<UpdateInfo> UpdateInfo;

        public AppUpdateInfo()
        {
            appNameIndex = 0;
            m_testSvrID = 0;
            m_testSvrIDLs = "";
            UpdateInfo = new List<UpdateInfo>();
        }
    }

    //资源更新文件
    public class UpdateInfo
    {
        public string name;
        /// <summary>
        /// UpdateBase reads this as the package's byte count: it must be positive, and it is the
        /// denominator for download progress.
        /// </summary>
        public int size;
        public string md5;
        public string lang;  //语言

        public UpdateInfo()
        {
            name = "";
            size = 0; ;
            md5 = "";
            lang = "";
        }

        /// <summary>
        /// The remote file name is the package name plus .zip, so res gives res.zip; UpdateBase
        /// prefixes its download path.
        /// </summary>
        public string GenDownloadPath()
        {
            string url;

            url = name + ".zip";

            return url;
        }

        /// <summary>
        /// Returns the bare name, which UpdateBase uses as the unzip folder under its available
        /// path.
        /// </summary>
        public string GenUnZipPath()
        {
            string url = name;

            return url;
        }
    }

    #endregion
}
