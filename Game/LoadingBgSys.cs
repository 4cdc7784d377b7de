/*
 * Supplies loading-screen background textures. Init picks a config URL by language, platform and
 * build flags, downloads a JSON config and reads a play order and a picture list from it. Each
 * picture is downloaded and cached as a PNG under the persistent data path when its version check
 * asks for it or no cached file exists, and is otherwise loaded from that cache. GetTexture then
 * hands out loaded textures in play-order sequence, skipping ids not yet loaded and wrapping
 * around.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

using LitJson;
using System.Timers;

    public class LoadingBgSys : ISystem
    {
        public static LoadingBgSys Instance;
        /// <summary>
        /// Position in m_playOrder of the next picture to show; AddCurrentIndex wraps it back to 0.
        /// </summary>
        private int m_currentPlayIndex = 0;
        private List<int> m_playOrder = new List<int>();
        /// <summary>
        /// Loaded textures by picture id, filled asynchronously by download callbacks, so entries
        /// appear over time.
        /// </summary>
        private Dictionary<int, Texture> m_picDic = new Dictionary<int, Texture>();
        private string m_savePath = "";
        private string ViUrl = "http://cdn.loading-notice.example/gameNotice/loadingconfig.json";

        public LoadingBgSys()
        {
        }

        public override void Init()
        {
            Instance = this;
            base.Init();
            // Cached pictures are stored as LoadingTexture/<id>.png under the persistent data
            // path.
            m_savePath = Application.persistentDataPath + "/LoadingTexture/";
            // Vietnamese uses a fixed config URL and its own download call; every other language
            // goes through the platform-dependent URL selection.
            if (LocalSys.Instance.Language == EnumLocalLanguage.vi)
            {
                GetPicLsFromNetVi();
            }
            else
            {
                GetPicLsFromNet();
            }
        }

        public override void Reset()
        {
            base.Reset();
        }

        private void GetPicLsFromNet()
        {
            // For Arabic or Turkish nothing is fetched, so both lists stay empty and GetTexture
            // returns null.
            if (LocalSys.Instance.IsArab)
            {
                return;
            }

            if (MultilingualSys.Instance.GetLang() == LangEnum.TR)
            {
                return;
            }

            string jsonUrl = Constants.RELEASE_NOTICE_URL + "bgcreator/loadingconfig.json";

            // The platform branches are tested in order and the first match wins; the pre-publish
            // and overseas URLs apply only when no listed platform matched, and the overseas
            // folder is named by the numeric platform value.
            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_IOSRongYao)
            {
                jsonUrl = Constants.RELEASE_NOTICE_URL + "bgcreator/rongyao/loadingconfig.json";
            }
            else if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_papaPay)
            {
                jsonUrl = Constants.RELEASE_NOTICE_URL + "bgcreator/papaPay/loadingconfig.json";
            }
            else if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767ios ||
            TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767_mc ||
            TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767 ||
             TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767_gp4)
            {
                jsonUrl = "http://update.partner-loading.example/Update/Release/loading/loadingconfig.json";
            }
            else if (TortadorVersion.Instance.CheckIsPrePublish())
            {
                jsonUrl = Constants.RELEASE_NOTICE_URL + "bgcreator/pre/loadingconfig.json";
            }
            else if (LocalSys.Instance.IsOverSea())
            {
                jsonUrl = Constants.RELEASE_NOTICE_URL + "bgcreator/" + ((int)TortadorVersion.Instance.GetCurrentSdkPlatform()).ToString() + "/loadingconfig.json";
            }
            // These two checks run after the chain and override whatever it chose, with the debug
            // override applied last.
            if (MultilingualSys.Instance.IsSMT)
            {
                jsonUrl = Constants.RELEASE_NOTICE_URL + "Update/Release/loading/loadingconfig.json";
            }
            if (!Constants.RELEASE && Constants.DEBUG_LOADING_BG)
            {
                jsonUrl = Constants.RELEASE_NOTICE_URL + "dev/bgcreator/pre/loadingconfig.json";
            }

            CABLoadSys.Instance.StartWWW(jsonUrl
                , (string txt) =>
                {
                    // A reply of "-1" is treated as a failed download and leaves the lists
                    // untouched; a malformed reply is logged rather than thrown.
                    if (txt != "-1")
                    {
                        try
                        {
                            JsonData jsonData = JsonMapper.ToObject(txt);
                            if (TortaDorTools.JsonDataContainsKey(jsonData, "play_order"))
                            {
                                InitPlayOrder(jsonData["play_order"].ToString());
                            }
                            if (TortaDorTools.JsonDataContainsKey(jsonData, "pic_list"))
                            {
                                JsonData picLsJson = jsonData["pic_list"];
                                InitPicLs(picLsJson);
                            }
                        }
                        catch (Exception e)
                        {
                            Debug.Log("www res:" + txt);
                            Debug.LogError(e.ToString());
                        }
                    }
                });

        }

        private void GetPicLsFromNetVi()
        {
            string jsonUrl = ViUrl;
            if (TortadorVersion.Instance.CheckIsPrePublish())
            {
                jsonUrl = ViUrl;
            }

            CABLoadSys.Instance.StartWWW(jsonUrl
                , (string txt) =>
                {
                    if (txt != "-1")
                    {
                        JsonData jsonData = JsonMapper.ToObject(txt);
                        if (TortaDorTools.JsonDataContainsKey(jsonData, "play_order"))
                        {
                            InitPlayOrder(jsonData["play_order"].ToString());
                        }
                        if (TortaDorTools.JsonDataContainsKey(jsonData, "pic_list"))
                        {
                            JsonData picLsJson = jsonData["pic_list"];
                            InitPicLs(picLsJson);
                        }
                    }
                });
        }

        /// <summary>
        /// Parses a comma-separated id list and drops entries that are not integers; for example
        /// "3,x,5" gives [3, 5], and an empty string leaves the order empty.
        /// </summary>
        private void InitPlayOrder(string order)
        {
            m_playOrder.Clear();

            if (!string.IsNullOrEmpty(order))
            {
                string[] temp = order.Split(',');
                for (int is_pos = 0; is_pos < temp.Length; is_pos++)
                {
                    int id = 0;
                    if (int.TryParse(temp[is_pos], out id))
                    {
                        m_playOrder.Add(id);
                    }
                }
            }
        }

        private void InitPicLs(JsonData json)
        {
            //create pic folder
            if (!Directory.Exists(m_savePath))
            {
                // If the cache folder cannot be created, nothing is downloaded or loaded and the
                // method returns silently.
                try
                {
                    Directory.CreateDirectory(m_savePath);
                }
                catch
                {
                    return;
                }
            }

            // Id 0 always maps to a null texture, so a 0 in the play order yields no background,
            // and the dictionary is non-empty as soon as a list arrives.
            m_picDic[0] = null;
            for (int index = 0; index < json.Count; index++)
            {
                // Entries missing id, url or version, or whose id or version is not an integer,
                // are skipped.
                if (TortaDorTools.JsonDataContainsKey(json[index], "id") && TortaDorTools.JsonDataContainsKey(json[index], "url") && TortaDorTools.JsonDataContainsKey(json[index], "version"))
                {
                    string temp_id = json[index]["id"].ToString();
                    string temp_url = json[index]["url"].ToString();
                    string temp_version = json[index]["version"].ToString();

                    // id and version are declared inside the loop, so each download callback
                    // captures its own pair.
                    int id = 0;
                    int version = 0;
                    if (int.TryParse(temp_id, out id) && int.TryParse(temp_version, out version))
                    {
                        // Downloads when the version check asks for it or the cached file is
                        // missing; otherwise the cached PNG is loaded.
                        if (TortadorVersion.Instance.CheckActivityPopVersion(id, version) || !File.Exists(m_savePath + id + ".png"))
                        {
                            if (LocalSys.Instance.Language == EnumLocalLanguage.vi)
                            {
                                CABLoadSys.Instance.StartWWWVi(temp_url
                                    , (WWW www) =>
                                    {
                                        if (www != null)
                                        {
                                            m_picDic[id] = www.texture;

                                            // The new version is recorded only after the file is
                                            // written, so a failed save leaves the stored version
                                            // as it was.
                                            if (TortaDorTools.SaveFiles(m_savePath + id + ".png", www.bytes))
                                            {
                                                TortadorVersion.Instance.SetActivityPopVersion(id, version);
                                                TortadorVersion.Instance.StoreActivityPopVersion();
                                            }
                                        }
                                    });
                            }
                            else
                            {
                                CABLoadSys.Instance.StartWWW(temp_url
                                   , (WWW www) =>
                                   {
                                       if (www != null)
                                       {
                                           m_picDic[id] = www.texture;

                                           if (TortaDorTools.SaveFiles(m_savePath + id + ".png", www.bytes))
                                           {
                                               TortadorVersion.Instance.SetActivityPopVersion(id, version);
                                               TortadorVersion.Instance.StoreActivityPopVersion();
                                           }
                                       }
                                   });
                            }
                        }
                        else
                        {
                            // Reads the cached file through the same loader by using a file URL.
                            CABLoadSys.Instance.StartWWW("file:///" + m_savePath + id + ".png"
                                , (WWW www) =>
                                {
                                    if (www != null)
                                    {
                                        m_picDic[id] = www.texture;
                                    }
                                });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When the current id has no loaded texture, the index advances up to 101 more times
        /// looking for one. Example: order [4, 7, 9], textures for 0 and 7, index 0; 4 is missing,
        /// the index moves to 1, 7 is found and returned, and the index moves on to 2 for the next
        /// call.
        /// </summary>
        public Texture GetTexture()
        {
            if (m_playOrder.Count > 0 && m_picDic.Count > 0)
            {
                if (!m_picDic.ContainsKey(m_playOrder[m_currentPlayIndex]))
                {
                    int maxCount = 0;
                    AddCurrentIndex();
                    while (maxCount < 100 && !m_picDic.ContainsKey(m_playOrder[m_currentPlayIndex]))
                    {
                        maxCount++;
                        AddCurrentIndex();
                    }
                }
                if (m_picDic.ContainsKey(m_playOrder[m_currentPlayIndex]))
                {
                    Texture tex = m_picDic[m_playOrder[m_currentPlayIndex]];
                    AddCurrentIndex();
                    return tex;
                }
                else
                {
                    // No id reached within the scan had a loaded texture.
                    return null;
                }
            }
            else
            {
                // The config has not yet produced both a play order and a picture entry.
                return null;
            }
        }

        private void AddCurrentIndex()
        {
            m_currentPlayIndex++;
            if (m_currentPlayIndex >= m_playOrder.Count)
            {
                m_currentPlayIndex = 0;
            }
        }

    }
