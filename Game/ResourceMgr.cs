/*
 * Caches loaded assets, keyed by resource type plus name, in the static m_ressDic. Each
 * ResourceItem holds one loaded template and the instances handed out from it. InitContainer loads
 * a template through LoadRes, from an update bundle, CABLoadSys or Resources, and localizes it
 * once through ProcessLocalUI. GetInstantiateAsset then reuses an inactive instance or clones the
 * template, recording each new clone so the Clear, ForceClear and Remove families can destroy it
 * later. Localization rewrites UILabel text and fonts from text tables and applies per-language
 * prefab JSON.
 */
using System.IO;
using System.Text;
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using zenrelin;
using LocalPrefabData;
using TortadorArabFixer;
public class ResourceMgr
{
    const string M_ALL_AB_NAME = "ALLAB";

	/// <summary>
	/// Every loaded template and its tracked instances, keyed by RessKey. The clear methods replace
	/// this reference with a rebuilt dictionary rather than editing it in place, so never hold a
	/// copy of it across a clear.
	/// </summary>
	public static Dictionary<RessKey, ResourceItem> m_ressDic = new Dictionary<RessKey, ResourceItem>();

	static Dictionary<string, AssetBundle> m_storeABDic = new Dictionary<string, AssetBundle>();

	static AssetBundle m_allAB = null;

    /// <summary>
    /// Maps a label's source text to a text-table ID, used by ReplaceLabel to find the localized
    /// string for a label.
    /// </summary>
    static Dictionary<string, int> m_prefabLableDec = new Dictionary<string, int>();

    /// <summary>
    /// Objects that survive the next Clear(), Clear(list) or Clear(tag) even though their entry
    /// would otherwise be purged. Each of those methods empties this list at its end, so a
    /// registration lasts for one clear only.
    /// </summary>
    static List<UnityEngine.Object> m_tempCacheOBLs = new List<UnityEngine.Object>();

    static GameObject _m_UITemp = null;
    public static GameObject m_UITemp
    {
        get
        {
            // The holder object is created and cached only when _GameRoot has no child named
            // UITemp and the window manager's UI root transform is set. It is parented under that
            // root, deactivated and marked DontDestroyOnLoad so it outlives scene loads.
            if (_m_UITemp == null)
            {
                GameObject gameRoot = GameObject.Find("_GameRoot");
                Transform uiroot = gameRoot.transform.Find("UITemp");

                if (uiroot == null)
                {
                    if (TortaDorWindowMgr.Instance.m_uiRootTrans != null)
                    {
                        _m_UITemp = new GameObject();
                        _m_UITemp.name = "UITemp";
                        _m_UITemp.transform.position = Vector3.zero;
                        _m_UITemp.transform.parent = TortaDorWindowMgr.Instance.m_uiRootTrans;
                        TortaDorUITools.SetActive(_m_UITemp.transform, false);
                        GameObject.DontDestroyOnLoad(_m_UITemp);
                    }
                }
            }
            return _m_UITemp;
        }
    }

    static void InitPrefabLableDec()
    {
        // Builds the lookup only once, on the first call that finds it empty and ResourceSys
        // ready; later calls do nothing, so table rows loaded afterwards are not picked up.
        if (m_prefabLableDec.Count == 0 && ResourceSys.Instance != null)
        {
            ResourceSys rsys = GameRoot.GetGameSystem<ResourceSys>();
            ResTextList rtl = ResourceSys.Instance.Load<ResTextList>();
            for (int i = 0; i < rtl.list.Count; i++)
            {
                string lstr = rtl.list[i].constantText;
                if (!string.IsNullOrEmpty(lstr))
                {
                    int lid = rtl.list[i].ID;
                    // When several rows share the same text, the first row's ID wins, because
                    // later duplicates are skipped rather than overwriting it.
                    if (!m_prefabLableDec.ContainsKey(lstr))
                    {
                        m_prefabLableDec[lstr] = lid;
                    }
                }
            }
        }
    }
	
	/// <summary>
	/// Returns the cached container for the key, or loads, localizes and caches the asset on first
	/// use. A failed load is logged and returns null without caching anything, so the next call for
	/// the same key tries the load again.
	/// </summary>
	static OBContainer InitContainer(RessType ressType, string ressName, RessStorgeType ressStorgeType = RessStorgeType.RST_Never)
    {
		RessKey rk = new RessKey(ressType, ressName);
		if(m_ressDic.ContainsKey(rk))
        {
			return m_ressDic[rk].m_obContainer;
		}

		UnityEngine.Object rob = LoadRes(ressType, ressName);
		// LoadRes returns null when neither the bundle path nor Resources has the asset; callers
		// must handle the null container.
		if(rob == null)
        {
            CDebug.LogError(ressName + "[NOT  FIND]");
			return null;
		}

        // When not every asset bundle is loaded, a GameObject template is instantiated once,
        // activated and destroyed right away before being cached. The template itself is not
        // changed by this.
        if (!TortaDorTools.CheckLoadAllAB())
        {
            GameObject go = rob as GameObject;
            if (go != null)
            {
                go = UnityEngine.Object.Instantiate(rob) as GameObject;
                go.SetActive(true);
                UnityEngine.Object.Destroy(go);
            }
        }
        if (rob != null)
        {
            // On iOS and Android in the SMT mode the loaded object is renamed to the requested
            // name. Name-based checks such as GetNoForceDestoryList and ForceClearAll compare
            // against this name.
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
            {
                if (LocalSys.Instance.IsSMT())
                {
                    rob.name = ressName;
                }
            }
        }
		ResourceItem ri = new ResourceItem(rob, ressStorgeType, ressType);

        // Localization edits the template in place, so every later clone made by
        // GetInstantiateAsset already carries the localized text and fonts.
        if (!m_ressDic.ContainsKey(rk))
        {
            if (LocalSys.Instance.IsSMT())
            {
                if (!m_ressDic.ContainsKey(rk) && !CheckIsEditorUIRess(ressType))
                {
                    ProcessLocalUI(ressName, ri.m_obContainer.m_object);
                }
            }
            else
            {
                // For UI types outside Chinese, SaveClone runs before ProcessLocalUI, which edits
                // the same object; keep that order.
                if (CheckIsUI(ressType) && LocalSys.Instance.Language != EnumLocalLanguage.ch && ri.m_obContainer != null)
                {
                    ri.m_obContainer.SaveClone();
                }
                if (ri.m_obContainer != null)
                {
                    ProcessLocalUI(ressName, ri.m_obContainer.m_object);
                }
            }
            // The entry is added only after localization, so a template is never handed out before
            // it has been processed.
            m_ressDic.Add(rk, ri);
        }


        return m_ressDic[rk].m_obContainer;
	}

    static void ProcessLocalUI(string ressName, UnityEngine.Object ob)
    {
        // Chinese resources are used as authored, so both the prefab JSON step and the label
        // replacement are skipped.
        if (LocalSys.Instance.CheckISChineseRess())
        {
            return;
        }
        // PrefabDataTools uses this callback to resolve textures named in prefab JSON. It is
        // installed only if none is set, so a callback registered elsewhere is kept.
        if (PrefabDataTools.m_initTextureCB == null)
        {
            if (m_initTexture2DCB == null)
            {
                m_initTexture2DCB = new PrefabDataTools.InitTexture2DCB(Getitr2d);
            }
            PrefabDataTools.m_initTextureCB = m_initTexture2DCB;
        }
        // JSON data is applied before ReplaceLabel, so label text written by the JSON is then
        // looked up in the text table as well.
        InitUIJsonData(ressName, ob as GameObject);
        ReplaceLabel(ob);
    }

    /// <summary>
    /// Cached delegate for Getitr2d, created once so the same instance is reused.
    /// </summary>
    static PrefabDataTools.InitTexture2DCB m_initTexture2DCB = null;


    static void InitUIJsonData(string ressName, GameObject ob)
    {
        // A window name matching cardWakeUpSuc_ui_window in any letter case is mapped to this
        // exact casing, because the JSON file name built below is case-sensitive on most file
        // systems.
        if (ressName.ToLower() == TortaDorWindowEnum.cardWakeUpSuc_ui_window.ToString().ToLower())
        {
            ressName = "CardWakeUpSuc_ui_window";
        }
        // For example, language en and window bag_ui_window give "en_bag_ui_window.bytes", looked
        // up first under the update path and then under the basic path.
        string jsResName = LocalSys.Instance.Language + "_" + ressName + ".bytes";
        string jsonResPath = ResourceSys.m_updatePath + jsResName;
        string jsonResPath2 = ResourceSys.m_basicPath + jsResName;
        // In the SMT mode the files come instead from persistentDataPath/Table/<lang>/ and
        // streamingAssetsPath/TableData/<lang>/, with the language name in lower case.
        if (LocalSys.Instance.IsSMT())
        {
            LangEnum lenum = MultilingualSys.Instance.GetLang();
            jsonResPath = Application.persistentDataPath + "/Table/" + lenum.ToString().ToLower() + "/" + jsResName;
            jsonResPath2 = Application.streamingAssetsPath + "/TableData/" + lenum.ToString().ToLower() + "/" + jsResName;
        }

        try
        {
            // The downloaded copy takes precedence over the bundled one whenever it exists.
            if (File.Exists(jsonResPath))
            {
                jsonResPath2 = jsonResPath;
            }

            // On Android the existence check is skipped, because files inside the packaged
            // streaming assets are not visible to File.Exists. A missing file then shows up as a
            // null result or an exception from ReadFile.
            if (Application.platform == RuntimePlatform.Android || File.Exists(jsonResPath2))
            {
                byte[] rb = TortaDorTools.ReadFile(jsonResPath2);
                if (rb != null)
                {
                    string lsre = Encoding.UTF8.GetString(rb);
                    // Any exception from reading, parsing or applying the data is logged and
                    // swallowed, so the prefab keeps whatever had been applied before the failure.
                    PrefabData pd = JsonMapper.ToObject<PrefabData>(lsre);
                    if (pd != null)
                    {
                        PrefabDataTools.ApplyPrefabData(pd, ob.transform, ResourceSys.Instance);
                    }
                }
            }
        }
        catch (System.Exception ex) { Debug.LogError(ex); }


    }

    /// <summary>
    /// Localizes every UILabel under a GameObject, inactive ones included. It decides whether to
    /// swap fonts and whether to swap text from the SDK platform, the SMT mode and the language,
    /// then processes each label. Any object that is not a GameObject is left untouched.
    /// </summary>
    public static void ReplaceLabel(UnityEngine.Object ob)
    {
        if (ob is GameObject)
        {
            GameObject go = ob as GameObject;
            UILabel[] labels = go.GetComponentsInChildren<UILabel>(true);
            InitPrefabLableDec();
            bool replaceFont = false;
            bool replaceText = false;
            // The replacement font defaults to the original font name. Unless a branch below
            // changes it, a font replacement swaps in the same font family.
            string fontName = Constants.ORGIN_LANGUAGE_FONT;
            ENUM_SDK_PLATFORM sdkPlatform = TortadorVersion.Instance.GetCurrentSdkPlatform();
            if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MIRALIO_android || sdkPlatform == ENUM_SDK_PLATFORM.ESP_MIRALIO_ios)
            {
                fontName = "UTM Cafeta";
                replaceFont = true;
            }
            // In SMT mode only the listed GV platforms, or any non-release build, localize. EN
            // gets TAHOMA and TH gets Loma; other languages keep the font chosen above (the
            // default, or UTM Cafeta on MIRALIO).
            if (LocalSys.Instance.IsSMT())
            {
                if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_GP
                    || sdkPlatform == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS
                    || sdkPlatform == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS_MFP
                    || sdkPlatform == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_MFP
                    || !Constants.RELEASE)
                {
                    LangEnum lang = MultilingualSys.Instance.GetLang();
                    if (lang == LangEnum.EN)
                    {
                        fontName = "TAHOMA";
                    }
                    else if (lang == LangEnum.TH)
                    {
                        fontName = "Loma";
                    }
                    replaceFont = true;
                    replaceText = true;
                }
            }
            else
            {
                // Outside SMT the language alone decides: en uses TAHOMA, th uses Loma, tr and ru
                // use Arial, arab uses ARIALN. Any other language leaves both flags as set above.
                EnumLocalLanguage language = LocalSys.Instance.Language;
                if (language == EnumLocalLanguage.en)
                {
                    fontName = "TAHOMA";
                    replaceFont = true;
                    replaceText = true;
                }
                else if (language == EnumLocalLanguage.th)
                {
                    fontName = "Loma";
                    replaceFont = true;
                    replaceText = true;
                }
                else if (language == EnumLocalLanguage.tr || language == EnumLocalLanguage.ru)
                {
                    fontName = "Arial";
                    replaceFont = true;
                    replaceText = true;
                }
                else if (language == EnumLocalLanguage.arab)
                {
                    fontName = "ARIALN";
                    replaceFont = true;
                    replaceText = true;
                }
            }
            // These platforms always replace text, even when no branch above asked for it.
            if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MIRALIO_ios
                || sdkPlatform == ENUM_SDK_PLATFORM.ESP_MIRALIO_android
                || sdkPlatform == ENUM_SDK_PLATFORM.ESP_p1767ios
                || sdkPlatform == ENUM_SDK_PLATFORM.ESP_p1767_mc
                || sdkPlatform == ENUM_SDK_PLATFORM.ESP_p1767)
            {
                replaceText = true;
            }
            for (int i = 0; i < labels.Length; i++)
            {
                string labelText = labels[i].text;
                // Real line breaks are turned into the two characters backslash and n, and
                // carriage returns are removed, so the label text has the same form as the table's
                // constantText keys.
                labelText = labelText.Replace("\n", "\\n");
                labelText = labelText.Replace("\r", "");
                if (replaceText)
                {
                    string key = labelText;
                    if (!m_prefabLableDec.ContainsKey(key))
                    {
                        // If the exact text is not a key, a normalized form is tried. For "  Hello
                        // world ", Trim gives "Hello   world". The first pass replaces one pair of
                        // spaces and leaves "Hello  world", and the loop runs again to reach
                        // "Hello world".
                        key = labelText.Trim();
                        while (key.Contains("  "))
                        {
                            key = key.Replace("  ", " ");
                        }
                    }
                    if (m_prefabLableDec.ContainsKey(key))
                    {
                        // An empty or missing translation leaves the label's text as it was.
                        string localText = TextData.GetText(m_prefabLableDec[key]);
                        if (!string.IsNullOrEmpty(localText))
                        {
                            // Arabic and ME languages pass the translation through FixArabText
                            // before assigning it; all other languages take it as is.
                            if (LocalSys.Instance.IsArab || LocalSys.Instance.IsME)
                            {
                                labels[i].text = ArabicTextFix.FixArabText(localText);
                            }
                            else
                            {
                                labels[i].text = localText;
                            }
                        }
                    }
                }
                // A label gets a new font either when fonts are being replaced and its TrueType
                // font name contains the original font name, or when it has no TrueType font and
                // no bitmap font at all. The second case applies even when replaceFont is false.
                if ((replaceFont && labels[i].trueTypeFont != null && labels[i].trueTypeFont.name.Contains(Constants.ORGIN_LANGUAGE_FONT))
                    || (labels[i].trueTypeFont == null && labels[i].bitmapFont == null))
                {
                    Font font = NGUITools.GetFontByName(fontName);
                    if (font == null)
                    {
                        // If NGUI finds no font by that name, Unity's built-in "<name>.ttf" is
                        // tried. If both are missing, the label's font is set to null.
                        font = Resources.GetBuiltinResource(typeof(Font), fontName + ".ttf") as Font;
                    }
                    labels[i].trueTypeFont = font;
                }
            }
        }
    }

    /// <summary>
    /// Texture callback for prefab JSON. It loads by texture name with RST_Always storage; for
    /// RT_UITexture2D, GetInstantiateAsset returns the cached texture itself rather than a copy.
    /// </summary>
    static Texture2D Getitr2d(string strTextrueName)
    {
        Texture2D r2d = GetInstantiateAsset(RessType.RT_UITexture2D, strTextrueName, RessStorgeType.RST_Always) as Texture2D;
        return r2d;
    }

	/// <summary>
	/// Inserts an asset.
	/// </summary>
	/// <param name='ressType'>
	/// Ress type.
	/// </param>
	/// <param name='ressName'>
	/// Ress name.
	/// </param>
    public static void InsertAsset(Object ob, RessType ressType, string ressName, RessStorgeType ressStorgeType = RessStorgeType.RST_Never)
    {
        // Registers an object loaded elsewhere under the given key. A null object is ignored.
        if (ob != null)
        {
            if (ob is GameObject)
            {
                try
                {
                    // A WindowRoot on the object records this resource as used. Any exception here
                    // is logged and the insert still goes on.
                    WindowRoot wr = ((GameObject)ob).GetComponent<WindowRoot>();
                    if (wr != null)
                    {
                        wr.AddUseRes(ressName, ressType);
                    }
                }
                catch
                {

                    Debug.LogError("InsertAsset get windowroot failed!!!!!");
                }
            }
			RessKey rk = new RessKey(ressType, ressName);
			ResourceItem ri = new ResourceItem(ob, ressStorgeType, ressType);
            // An existing entry is never replaced. If the key is already cached, the passed object
            // is not stored.
            if(!m_ressDic.ContainsKey(rk))
            {
				m_ressDic.Add(rk, ri);
            }
        }
	}
	
    /// <summary>
    /// Returns the cached template itself, not a copy. Callers that modify the result change what
    /// every later clone starts from.
    /// </summary>
    public static UnityEngine.Object InitAsset(RessType ressType, string ressName, RessStorgeType ressStorgeType = RessStorgeType.RST_Never)
    {
        OBContainer ob = InitContainer(ressType, ressName, ressStorgeType);

        if (ob != null)
        {
            // For editor UI resources outside Chinese, a localized clone is made, recorded in the
            // entry's instance list and parented under _GameRoot/UITemp. If UITemp is missing, it
            // is created there at (10000,10000,10000) and deactivated.
            if (CheckIsEditorUIRess(ressType) && !LocalSys.Instance.CheckISChineseRess() && ob.m_object is GameObject)
            {
                UnityEngine.Object tm = UnityEngine.Object.Instantiate(ob.m_object) as Object;
                RessKey rk = new RessKey(ressType, ressName);
                m_ressDic[rk].m_instanceList.Add(tm);
                ProcessLocalUI(ressName, tm);
                GameObject gameRoot = GameObject.Find("_GameRoot");
                Transform uiroot = gameRoot.transform.Find("UITemp");

                if (uiroot == null)
                {
                    GameObject rootobj = new GameObject();
                    rootobj.name = "UITemp";
                    rootobj.transform.position = new Vector3(10000, 10000, 10000);
                    rootobj.transform.parent = GameObject.Find("_GameRoot").transform;
                    TortaDorUITools.SetActive(rootobj.transform, false);
                    uiroot = rootobj.transform;
                }
                tm.name = ob.m_object.name;
                ((GameObject)tm).transform.parent = uiroot;
                return tm;
            }
            // A failed load reaches this method as a null container and comes back as null.
            return ob.m_object;
        }
        return null;
    }

    /// <summary>
    /// The as-cast yields null both on a failed load and when the asset is not of type T.
    /// </summary>
    public static T InitAsset<T>(RessType ressType, string ressName, RessStorgeType ressStorgeType = RessStorgeType.RST_Never) where T : Object
    {
        return InitAsset(ressType, ressName, ressStorgeType) as T;
    }

    /// <summary>
    /// Wraps the cached template in a new OBContainer that is not the one stored in m_ressDic,
    /// using the default RST_Never storage type.
    /// </summary>
    public static OBContainer InitAssetWith2Param(RessType ressType, string ressName)
    {
        Object ob = InitAsset(ressType, ressName);
        OBContainer obc = new OBContainer(ob);
        return obc;
    }
    
    /// <summary>
    /// Each Resources wrapper logs the requested path through ResourceChecker before loading, so
    /// any loaded path is recorded even when the load returns null.
    /// </summary>
    public static Object Load(string path)
    {
        ResourceChecker.LogUsedRes(path);
        return Resources.Load(path);
    }

    public static Object Load(string path, System.Type systemTypeInstance)
    {
        ResourceChecker.LogUsedRes(path);
        return Resources.Load(path, systemTypeInstance);
    }

    public static T Load<T>(string path) where T : UnityEngine.Object
    {
        ResourceChecker.LogUsedRes(path);
        return Resources.Load<T>(path);
    }

    public static UnityEngine.Object[] LoadAll(string path)
    {
        ResourceChecker.LogUsedRes(path);
        return Resources.LoadAll(path);
    }

    public static T[] LoadAll<T>(string path) where T : UnityEngine.Object
    {
        ResourceChecker.LogUsedRes(path);
        return Resources.LoadAll<T>(path); ;
    }

    /// <summary>
    /// Tries a language-prefixed name first and falls back to the plain name. With language EN and
    /// name shop it tries "_en_shop", then "shop". When MultilingualSys.IsRunLocal() returns true,
    /// only the plain name is tried.
    /// </summary>
    static UnityEngine.Object LoadResLang(RessType rt, string rn)
    {

        if (!MultilingualSys.IsRunLocal())
        {
            LangEnum lang = MultilingualSys.Instance.GetLang();
            string langstr = "_" + lang.ToString().ToLower() + "_";
            string langrs = langstr + rn;
            UnityEngine.Object ro = LoadRes(rt, langrs);
            if (ro == null)
            {
                ro = LoadRes(rt, rn);
            }
            return ro;
        }
        else
        {
            return LoadRes(rt, rn);
        }

    }

    /// <summary>
    /// Builds the path as the type's folder prefix plus the name, then loads either from an update
    /// bundle file or from the built-in sources.
    /// </summary>
    static UnityEngine.Object LoadRes(RessType rt, string rn)
	{
        string retPath = GetAssetPathByType(rt) + rn;
        string updatePath = TortaDorTools.GetResPath(UpdateType.AssetsBundle, retPath, "");
        // When GetResPath returns the path unchanged, the built-in sources are used: CABLoadSys is
        // asked first, by bare name, and Resources only if that returns null.
        if (updatePath.Equals(retPath))
        {
            UnityEngine.Object resouce = null;
            if (CABLoadSys.Instance != null)
            {
                resouce = CABLoadSys.Instance.GetOB(rn);
            }
            if (resouce == null)
            {
                resouce = Load(retPath);
            }
            return resouce;
        }
        else
        {
            // Otherwise the file at the returned path is read, decrypted with ResourceSys.cry and
            // opened as a bundle from memory. The bundle's main asset is instantiated, so the
            // cached template in this case is an instantiated copy rather than the bundle's asset.
            byte[] newResPath = TortaDorTools.ReadFile(updatePath);
            byte[] ret = ResourceSys.cry.Decrypte(newResPath);
            AssetBundle bundle = AssetBundle.CreateFromMemoryImmediate(ret);
            UnityEngine.Object inst = GameObject.Instantiate(bundle.mainAsset);
            // Unload(false) frees the bundle data but keeps objects already loaded from it, so the
            // instance returned here stays valid.
            bundle.Unload(false);
            return inst;
        }
    }

    /// <summary>
    /// Same path composition as LoadRes, without the update or bundle lookup.
    /// </summary>
    public static string GetRessPath(RessKey rk)
    {
        return GetAssetPathByType(rk.m_type) + rk.m_ressName;
    }

    /// <summary>
    /// Both file helpers log the path and then read it directly; a missing file throws the usual
    /// File exception to the caller.
    /// </summary>
    public static byte[] LoadFileAsBytes(string path)
    {
        ResourceChecker.LogUsedRes(path);
        byte[] bytes = File.ReadAllBytes(path);
        return bytes;
    }

    public static string LoadFileAsString(string path)
    {
        ResourceChecker.LogUsedRes(path);
        string fileAsStr = File.ReadAllText(path);
        return fileAsStr;
    }	

    
    /// <summary>
    /// obj get from here,must destory when noneed 
    /// </summary>
    /// <param name="ressType"></param>
    /// <param name="ressName"></param>
    /// <param name="ressStorgeType"></param>
    /// <param name="forceInit"></param>
	/// <param name="ignoreAddClearTool">忽略主动清理触发器,说直接点就是不归资源管理器清理，否则会被自动逻辑清掉，螺蛳壳里做道场，规避问题</param>
    /// <returns></returns>
	public static UnityEngine.Object GetInstantiateAsset(RessType ressType, string ressName, RessStorgeType ressStorgeType = RessStorgeType.RST_Never, bool forceInit = false, bool ignoreAddClearTool = false)
	{
		// First use of a key goes through InitAsset. Only the editor-UI clone it may return is
		// kept; in every other case ob is reset to null, and a fresh instance is made further
		// down.
		RessKey rk = new RessKey(ressType, ressName);
		UnityEngine.Object ob = null;
        if (!m_ressDic.ContainsKey(rk))
        {
			ob = ResourceMgr.InitAsset(ressType, ressName, ressStorgeType);
            if (!CheckIsEditorUIRess(ressType) || LocalSys.Instance.CheckISChineseRess())
            {
                ob = null;
            }
		}
		
		// Still missing means the load failed: the name is logged and null returned.
		if(!m_ressDic.ContainsKey(rk))
        {
            CDebug.LogError(ressName);
			return null;
		}
		ResourceItem ri = m_ressDic[rk];
		int i=0;
		// Scans for a reusable instance. Destroyed GameObjects are pruned, with i-- so the element
		// shifted into slot i is not skipped. The first inactive one is returned as is, still
		// inactive. For example, with [destroyed, active, inactive] the first is removed and the
		// third is returned.
		for(;i<ri.m_instanceList.Count;i++)
        {
			UnityEngine.Object go = ri.m_instanceList[i];
			if(go is GameObject)
            {
				if(go == null)
                {
					ri.m_instanceList.RemoveAt(i);
					i--;
					continue;
				}
                else if (!((GameObject)go).activeSelf && !forceInit)
                {
					return go;
				}
			}
		}
		
        //check missing
        if (ri.m_obContainer.m_object == null)
        {
            Debug.LogError(ressName);
        }
		// Only a new clone reaches this point; a reused instance returns above, so it is not added
		// again and no event is raised for it.
		UnityEngine.Object ob2 = null;
        if (ob != null)
		{
			ob2 = ob;
        }
        else if (CheckIsEditorUIRess(ressType) && !LocalSys.Instance.CheckISChineseRess())
        {

            ob2 = UnityEngine.Object.Instantiate(ri.m_obContainer.m_object);
            ProcessLocalUI(ressName, ob2);
        }
        else
        {
			// UI textures are shared, not cloned: the template itself is returned and not added to
			// the instance list.
			if(ressType == RessType.RT_UITexture2D)
			{
				return ri.m_obContainer.m_object;
			}
			ob2 = UnityEngine.Object.Instantiate(ri.m_obContainer.m_object);
        }

		// Tracking the clone here lets the Clear and Remove methods destroy it later and lets a
		// later call reuse it once deactivated.
		ri.m_instanceList.Add(ob2);
		m_ressDic[rk] = ri;
        if (EventSys.Instance != null)
        {
            if (!ignoreAddClearTool)
            {
                // Raises ResourcesMgrGetAssets with the new object and type; ignoreAddClearTool
                // suppresses that event.
                EventSys.Instance.AddEventNow(EEventType.ResourcesMgrGetAssets, ob2, ressType);
            }
        }
		return ob2;
	}

    /// <summary>
    /// Returns false for every type, so each editor-UI condition in this class evaluates to false.
    /// </summary>
    static bool CheckIsEditorUIRess(RessType ressType)
    {
        return false;
    }

	/// <summary>
	/// Maps a resource type to its folder prefix, which LoadRes and GetRessPath prepend to the
	/// asset name.
	/// </summary>
	static string GetAssetPathByType(RessType ressType)
    {
		string retPath="";
		switch(ressType)
        {
		case RessType.RT_Window:
			retPath = "TortaDorUI/Window/UIWindow/" ;
			break;
		case RessType.RT_UIItem:
			retPath = "TortaDorUI/Item/UIItem/" ;
			break;
        // This prefix has no trailing slash, so the asset name is appended straight after
        // "UICamera".
        case RessType.RT_UICamera:
            retPath = "TortaDorUI/UICamera";
            break;
		case RessType.RT_MonsterPrefab:
			retPath = "Prefab/Enemy/Sample Monster/";
			break;
		case RessType.RT_SkillItem:
			retPath = "Prefab/SkillItem/";
			break;
		case RessType.RT_MapElement:
			retPath = "Prefab/MapElement/";
			break;
		case RessType.RT_Weanpon:
			retPath = "Prefab/Weapon/";
			break;
		case RessType.RT_Banner:
			retPath = "Prefab/Player/Banner/";
			break;
		case RessType.RT_WeanponController:
			retPath = "Prefab/AnimatorController/";
			break;
		case RessType.RT_WeaponAnimController:
			retPath = "Prefab/WeaponController/";
			break;
		case RessType.RT_SkillSounds:
			retPath = "Prefab/Sounds/Skill/";
			break;
		case RessType.RT_CommonSounds:
			retPath = "Prefab/Sounds/Common/";
			break;
		case RessType.RT_GuideWindow:
			retPath = "TortaDorUI/Window/GuideWindow/";
			break;
		case RessType.RT_FightWindow:
			retPath = "TortaDorUI/Window/FightWindow/";
			break;
		case RessType.RT_CommonWindow:
			retPath = "TortaDorUI/Window/CommonWindow/";
			break;
		case RessType.RT_ActivityWindow:
			retPath = "TortaDorUI/Window/ActivityWindow/";
			break;
		case RessType.RT_GuideUIItem:
			retPath = "TortaDorUI/Item/GuideItem/";
			break;
		case RessType.RT_FightUIItem:
			retPath = "TortaDorUI/Item/FightItem/";
			break;
		case RessType.RT_CommonUItem:
			retPath = "TortaDorUI/Item/CommonItem/";
			break;
        case RessType.RT_Hero:
            retPath = "Prefab/Player/Hero/";
            break;
        case RessType.RT_UISounds:
            retPath = "Prefab/Sounds/UI/";
            break;
        case RessType.RT_BGSounds:
             retPath =  "Prefab/Music/";
            break;
        // With sound turned off the prefix stays empty and the load path is the bare asset name.
        case RessType.RT_UICardSound:
             if (SoundManager.isPlaySound == true)
             {
                 retPath = "Prefab/Sounds/Card/";
             }
             break;
        case RessType.RT_GuideSounds:
             retPath = "Prefab/Sounds/Guide/";
             break;
        case RessType.RT_LoadingUI:
            retPath = "TortaDorUI/Window/LoadingWindow/";
            break;
        case RessType.RT_CutSceneSound:
            retPath = "Prefab/Sounds/cutscene/";
            break;
        case RessType.RT_ActivityItem:
            retPath = "TortaDorUI/Item/ActivityItem/";
            break;
        case RessType.RT_Pet:
			retPath = "Prefab/Pet/";
			break;
        case RessType.RT_PetSound:
            retPath = "Prefab/Sounds/Pet/";
            break;
        // No prefix for textures, so the path is the bare texture name.
        case RessType.RT_UITexture2D:
            Debug.Log("RT_UITexture2D just load from assetbundle");
            break;
        case RessType.RT_Mount:
			retPath = "Prefab/Mount/";
			break;
		case RessType.RT_MagicWeapon:
			retPath = "Prefab/fabao/";
			break;
		// An unknown type uses its enum name as the prefix, with no trailing slash, and logs a
		// warning.
		default:
			retPath = ressType.ToString();
            CDebug.LogWarning("[invalid ress type]" + ressType.ToString());
			break;
		}
		return retPath;
	}

    /// <summary>
    /// Duplicates and null are ignored. See m_tempCacheOBLs for how long the protection lasts.
    /// </summary>
    public static void AddTempCacheRess(UnityEngine.Object ob)
    {
        if (ob != null)
        {
            if (!m_tempCacheOBLs.Contains(ob))
            {
                m_tempCacheOBLs.Add(ob);
            }
        }
    }

#region ResourceMgrClear
    /// <summary>
    /// Rebuilds the cache into a new dictionary. RST_Always entries are kept whole. Entries
    /// CheckCanAlwaysStore allows, other than pve_team_wait_ui_window, keep their template. All
    /// other entries lose every instance not in the temp cache, and are dropped with their template
    /// when none remains.
    /// </summary>
    public static void Clear()
    {
        Dictionary<RessKey, ResourceItem> tmpDic = new Dictionary<RessKey, ResourceItem>();
        foreach (KeyValuePair<RessKey, ResourceItem> kvp in m_ressDic)
        {
            ResourceItem ri = kvp.Value;
            // CheckCanAlwaysStore can only be true for UI types on Android devices with more than
            // 1024 MB of memory, so on other devices only RST_Always entries pass this test.
            if (ri.m_storgeType == RessStorgeType.RST_Always || (CheckCanAlwaysStore(kvp.Key.m_type) && kvp.Key.m_ressName != "pve_team_wait_ui_window"))
            {

                tmpDic.Add(kvp.Key, ri);
                // Kept entries that are not RST_Always keep their instances only for UI types
                // other than RT_FightWindow; for the rest the instances are destroyed and the
                // template stays cached.
                if (ri.m_storgeType != RessStorgeType.RST_Always)
                {
                    if (!CheckIsUI(kvp.Key.m_type) || kvp.Key.m_type == RessType.RT_FightWindow)
                    {
                        for (int i = 0; i < ri.m_instanceList.Count; i++)
                        {
                            UnityEngine.Object.Destroy(ri.m_instanceList[i]);
                        }
                        ri.m_instanceList.Clear();
                    }

                }
            }
            else
            {
                // Temp-cached instances survive, and the entry is kept with only those instances
                // in its list.
                List<UnityEngine.Object> tmpLs = new List<UnityEngine.Object>();
                for (int i = 0; i < ri.m_instanceList.Count; i++)
                {
                    if (m_tempCacheOBLs.Contains(ri.m_instanceList[i]))
                    {
                        tmpLs.Add(ri.m_instanceList[i]);
                    }
                    else
                    {
                        UnityEngine.Object.Destroy(ri.m_instanceList[i]);
                    }
                }
                // With no survivors, the template is destroyed through Destory and the entry left
                // out of the new dictionary.
                if (tmpLs.Count > 0)
                {
                    ri.m_instanceList = tmpLs;
                    tmpDic.Add(kvp.Key, ri);
                }
                else
                {
                    ri.m_instanceList.Clear();
                    ri.m_obContainer.Destory();
                }
            }
        }
        // The old dictionary is cleared and replaced; m_tempCacheOBLs is emptied afterwards, since
        // its protection lasts one clear only.
        m_ressDic.Clear();
        m_ressDic = tmpDic;
        m_tempCacheOBLs.Clear();
    }

    /// <summary>
    /// Works like Clear(), except that entries whose type is in resList, and every UI type, are
    /// kept as well.
    /// </summary>
    public static void Clear(List<RessType> resList)
    {
        Dictionary<RessKey, ResourceItem> tmpDic = new Dictionary<RessKey, ResourceItem>();
        foreach (KeyValuePair<RessKey, ResourceItem> kvp in m_ressDic)
        {
            ResourceItem ri = kvp.Value;
            if (ri.m_storgeType == RessStorgeType.RST_Always || resList.Contains(kvp.Key.m_type) || CheckIsUI(kvp.Key.m_type) || (CheckCanAlwaysStore(kvp.Key.m_type) && kvp.Key.m_ressName != "pve_team_wait_ui_window"))
            {
                
                tmpDic.Add(kvp.Key, ri);
                // Kept non-UI entries, including those kept because their type is in resList,
                // still lose their instances here; only the template stays cached.
                if (ri.m_storgeType != RessStorgeType.RST_Always)	
				{
                    if (!CheckIsUI(kvp.Key.m_type) || kvp.Key.m_type == RessType.RT_FightWindow)
                    {
                        for (int i = 0; i < ri.m_instanceList.Count; i++)
                        {
                            UnityEngine.Object.Destroy(ri.m_instanceList[i]);
                        }
                        ri.m_instanceList.Clear();
                    }
				}
            }
			else
            {
				List<UnityEngine.Object> tmpLs = new List<UnityEngine.Object>();
				for(int i = 0; i<ri.m_instanceList.Count; i++)
				{
					if(m_tempCacheOBLs.Contains(ri.m_instanceList[i]))
					{
						tmpLs.Add(ri.m_instanceList[i]);
					}
					else
					{
                        UnityEngine.Object.Destroy(ri.m_instanceList[i]);
					}
				}
				if(tmpLs.Count > 0)
				{
					ri.m_instanceList = tmpLs;
					tmpDic.Add(kvp.Key, ri);
				}
				else
				{
					ri.m_instanceList.Clear();
					ri.m_obContainer.Destory();
				}
			}
		}
		m_ressDic.Clear();
		m_ressDic = tmpDic;
        m_tempCacheOBLs.Clear();
	}

    /// <summary>
    /// Handles entries whose type is not UI and whose template is a GameObject carrying the tag,
    /// with the same keep-or-purge rules as Clear(). Only entries that pass the checks below are
    /// copied into the new dictionary.
    /// </summary>
    public static void Clear(string tag)
    {
        Dictionary<RessKey, ResourceItem> tmpDic = new Dictionary<RessKey, ResourceItem>();
        foreach (KeyValuePair<RessKey, ResourceItem> kvp in m_ressDic)
        {
            ResourceItem ri = kvp.Value;

            if (!CheckIsUI(kvp.Key.m_type))
            {
                if (ri.m_obContainer.m_object is GameObject)
                {
                    GameObject go = ri.m_obContainer.m_object as GameObject;
                    if (go.CompareTag(tag))
                    {
                        if (ri.m_storgeType == RessStorgeType.RST_Always || (CheckCanAlwaysStore(kvp.Key.m_type) && kvp.Key.m_ressName != "pve_team_wait_ui_window"))
                        {
                            tmpDic.Add(kvp.Key, ri);
                            if (ri.m_storgeType != RessStorgeType.RST_Always)
                            {
                                if (!CheckIsUI(kvp.Key.m_type) || kvp.Key.m_type == RessType.RT_FightWindow)
                                {
                                    // For kept entries, only inactive instances are destroyed, but
                                    // the whole list is cleared, so any active instance is no
                                    // longer tracked.
                                    for (int i = 0; i < ri.m_instanceList.Count; i++)
                                    {
                                        if (!(ri.m_instanceList[i] as GameObject).activeSelf)
                                        {
                                            UnityEngine.Object.Destroy(ri.m_instanceList[i]);
                                        }
                                    }
                                    ri.m_instanceList.Clear();
                                }
                            }
                        }
                        else
                        {
                            List<UnityEngine.Object> tmpLs = new List<UnityEngine.Object>();
                            for (int i = 0; i < ri.m_instanceList.Count; i++)
                            {
                                if (m_tempCacheOBLs.Contains(ri.m_instanceList[i]))
                                {
                                    tmpLs.Add(ri.m_instanceList[i]);
                                }
                                else
                                {
                                    UnityEngine.Object.Destroy(ri.m_instanceList[i]);
                                }
                            }
                            if (tmpLs.Count > 0)
                            {
                                ri.m_instanceList = tmpLs;
                                tmpDic.Add(kvp.Key, ri);
                            }
                            else
                            {
                                ri.m_instanceList.Clear();
                                ri.m_obContainer.Destory();
                            }
                        }
                    }
                }
            }
            
        }
        m_ressDic.Clear();
        m_ressDic = tmpDic;
        m_tempCacheOBLs.Clear();
    }


    /// <summary>
    /// True means ForceClearAll destroys the entry: it is a UI type other than RT_CommonUItem, and
    /// its template name is neither UIRoot nor one of the protected windows.
    /// </summary>
    static bool CheckUnShouldClear(string name, RessType ressType)
    {
        List<string> ls = GetNoForceDestoryList();
        return name != "UIRoot" && !ls.Contains(name) && CheckIsUI(ressType) && ressType != RessType.RT_CommonUItem;
    }
    /// <summary>
    /// Builds a new list on every call, holding the loading, error and language-select window names
    /// that ForceClearAll spares.
    /// </summary>
    static List<string> GetNoForceDestoryList()
    {
        List<string> ls = new List<string>();
        ls.Add(TortaDorWindowEnum.loading_ui_window.ToString());
        ls.Add(TortaDorWindowEnum.error_ui_window.ToString());
        ls.Add(TortaDorWindowEnum.multiLang_select_ui_window.ToString());
        return ls;
    }

    /// <summary>
    /// Counterpart to ForceClearAll: it hides the loading window if one exists, then destroys
    /// exactly the protected windows that ForceClearAll spared, along with their instances, and
    /// removes them from the window manager.
    /// </summary>
    public static void DelayForceDestroyUI()
    {
        WindowRoot wr = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.loading_ui_window);
        RessKey luiKey = new RessKey(RessType.RT_LoadingUI, "loading_ui_window");
        if (wr != null)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.loading_ui_window, false);
        }

        Dictionary<RessKey, ResourceItem> tmpDic = new Dictionary<RessKey, ResourceItem>();
        List<string> ls = GetNoForceDestoryList();
        foreach (KeyValuePair<RessKey, ResourceItem> kvp in m_ressDic)
        {
            ResourceItem ri = kvp.Value;
            // Matches on the template object's name, not on the key, so it relies on template
            // names equal to the window enum names.
            if (ls.Contains(ri.m_obContainer.m_object.name))
            {
                for (int i = 0; i < ri.m_instanceList.Count; i++)
                {
                    UnityEngine.Object.Destroy(ri.m_instanceList[i]);
                }
                kvp.Value.m_instanceList.Clear();
                kvp.Value.m_obContainer.Destory();
            }
            else
            {

                tmpDic.Add(kvp.Key, ri);
            }
        }
        m_ressDic.Clear();
        m_ressDic = tmpDic;
        TortaDorWindowMgr.Instance.RemoveWindows(ls);

    }

    /// <summary>
    /// Destroys every UI entry CheckUnShouldClear selects, closes all windows except the protected
    /// ones, and clears ResourceSys tables. It then either reloads bundles or moves the language
    /// switch state on, depending on m_SwitchOP.
    /// </summary>
    public static void ForceClearAll()
    {
        Dictionary<RessKey, ResourceItem> tmpDic = new Dictionary<RessKey, ResourceItem>();
        foreach (KeyValuePair<RessKey, ResourceItem> kvp in m_ressDic)
        {
            ResourceItem ri = kvp.Value;
            if (CheckUnShouldClear(ri.m_obContainer.m_object.name, ri.m_ressType))
            {
                for (int i = 0; i < ri.m_instanceList.Count; i++)
                {
                    UnityEngine.Object.Destroy(ri.m_instanceList[i]);
                }
                ri.m_instanceList.Clear();
                ri.m_obContainer.Destory();
            }
            else
            {
                tmpDic.Add(kvp.Key, ri);
            }
        }
        m_ressDic.Clear();
        m_ressDic = tmpDic;
        List<string> ls = GetNoForceDestoryList();
        TortaDorWindowMgr.Instance.ClearAllWindow(ls);
        ResourceSys.Instance.ClearTable();

        // m_SwitchOP equal to 1 reloads the bundles through CABLoadSys at once; any other value
        // sets the language switch state to UnLoadLoadingUI.
        if (MultilingualSys.Instance.m_SwitchOP == 1)
        {
            CABLoadSys.Instance.ReLoadAB();
        }
        else
        {
            MultilingualSys.Instance.m_onSwitchLang = SwitchLangState.UnLoadLoadingUI;
        }
    }

    /// <summary>
    /// Prunes destroyed instances from every entry. An entry left with no live instances is dropped
    /// and its template destroyed, unless it is a UI type, which is always kept.
    /// </summary>
    public static void ClearUnUse()
    {
        Dictionary<RessKey, ResourceItem> tmpDic = new Dictionary<RessKey, ResourceItem>();
        foreach (KeyValuePair<RessKey, ResourceItem> kvp in m_ressDic)
        {
            ResourceItem ri = kvp.Value;
            List<UnityEngine.Object> tmpLs = new List<UnityEngine.Object>();
            for (int i = 0; i < ri.m_instanceList.Count; i++)
            {
                if (ri.m_instanceList[i] != null)
                {
                    tmpLs.Add(ri.m_instanceList[i]);
                }
            }
            if (tmpLs.Count > 0 || CheckIsUI(kvp.Key.m_type))
            {
                ri.m_instanceList = tmpLs;
                tmpDic.Add(kvp.Key, ri);
            }
            else
            {
                ri.m_instanceList.Clear();
                ri.m_obContainer.Destory();
            }
        }
        m_ressDic.Clear();
        m_ressDic = tmpDic;
    }	

	/// <summary>
	/// Destroys every tracked instance and the template and forgets the key; unlike the Clear
	/// methods it ignores RST_Always and the temp cache. An unknown key does nothing.
	/// </summary>
	public static void Remove(RessType ressType, string ressName)
    {
		RessKey rk = new RessKey(ressType, ressName);
		if(m_ressDic.ContainsKey(rk))
        {
			ResourceItem ri = m_ressDic[rk];
			for(int i=0;i<ri.m_instanceList.Count;i++)
            {
				UnityEngine.Object.Destroy(ri.m_instanceList[i]);
			}
			ri.m_obContainer.Destory();
            m_ressDic.Remove(rk);
		}
	}

    /// <summary>
    /// Removes the first RST_Always entry whose name matches case-insensitively, whatever its type.
    /// UICamera and UIRoot are never removed this way.
    /// </summary>
    public static void RemoveAlwaysTag(string ressName)
    {
        foreach (KeyValuePair<RessKey, ResourceItem> kvp in m_ressDic)
        {

            string cname = kvp.Key.m_ressName;
            cname = cname.ToLower();
            ressName = ressName.ToLower();
            if (ressName != "uicamera" && ressName != "uiroot" && cname == ressName && kvp.Value.m_storgeType == RessStorgeType.RST_Always)
            {
                ResourceMgr.Remove(kvp.Key.m_type, kvp.Key.m_ressName);
                // Remove deletes from m_ressDic while this foreach enumerates it; the break stops
                // the loop before the enumerator advances again, which would throw
                // InvalidOperationException.
                break;
            }
        }
    }

    /// <summary>
    /// CheckAllCanAlwaysStore returns false, so the result is CheckIsUI(type) &amp;&amp;
    /// CheckCanUIAlwaysStore().
    /// </summary>
    static bool CheckCanAlwaysStore(RessType ressType)
    {
        bool cb = CheckAllCanAlwaysStore();
        if (!cb)
        {
            if (CheckIsUI(ressType) && (CheckCanUIAlwaysStore()))
            {
                cb = CheckCanUIAlwaysStore();
            }
        }
        return cb;
    }
    /// <summary>
    /// The UI types. The clear methods treat these differently, mostly keeping their entries or
    /// their instances.
    /// </summary>
    public static bool CheckIsUI(RessType ressType)
    {
        if (ressType == RessType.RT_Window ||
          ressType == RessType.RT_UIItem ||
          ressType == RessType.RT_FightWindow ||
          ressType == RessType.RT_FightUIItem ||
          ressType == RessType.RT_CommonWindow ||
          ressType == RessType.RT_CommonUItem ||
          ressType == RessType.RT_GuideWindow ||
          ressType == RessType.RT_GuideUIItem ||
          ressType == RessType.RT_LoadingUI ||
          ressType == RessType.RT_ActivityItem ||
          ressType == RessType.RT_ActivityWindow
          )
        {
            return true;
        }
        return false;
    }
    static bool CheckAllCanAlwaysStore()
    {
        return false;
    }
    /// <summary>
    /// Only Android qualifies, and only with more than 1024 MB of system memory (systemMemorySize
    /// is in MB): 2048 gives true, 1024 gives false. Every other platform gives false.
    /// </summary>
    public static bool CheckCanUIAlwaysStore()
    {
        bool reb = false;
        if (Application.platform == RuntimePlatform.Android)
        {
            reb = SystemInfo.systemMemorySize > 1024;
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            reb = false;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            reb = false;
        }
        return reb;
    }
    /// <summary>
    /// Callers can pass this as the storage type so that UI is kept across Clear() only on devices
    /// CheckCanUIAlwaysStore accepts.
    /// </summary>
    public static RessStorgeType GetCacheStoreType()
    {
        if (CheckCanUIAlwaysStore())
        {
            return RessStorgeType.RST_Always;
        }
        return RessStorgeType.RST_Never;

    }
#endregion

    /// <summary>
    /// Stops tracking one instance and prunes dead ones. RT_UICamera is never touched.
    /// </summary>
    public static void RemoveObjectInstance(RessType ressType, string ressName, GameObject gb = null)
    {
        if (ressType == RessType.RT_UICamera)
        {
            return;
        }
        RessKey rk = new RessKey(ressType, ressName);
        if (m_ressDic.ContainsKey(rk))
        {
            // DestroyImmediate removes the object at once, unlike the deferred Destroy used
            // elsewhere, so the null-pruning loop below already sees it gone.
            if (gb != null)
            {
                m_ressDic[rk].m_instanceList.Remove(gb);
                Object.DestroyImmediate(gb);
            }

            // Removes destroyed entries, with i-- so the element shifted into slot i is not
            // skipped.
            for (int i = 0; i < m_ressDic[rk].m_instanceList.Count; i++)
            {
                if (m_ressDic[rk].m_instanceList[i] == null)
                {
                    m_ressDic[rk].m_instanceList.RemoveAt(i);
                    i--;
                }
            }

            // An entry left with no instances is removed unless it is RST_Always. Its container is
            // not passed to Destory here, so a later request for the key loads it again through
            // InitContainer.
            if (m_ressDic[rk].m_instanceList.Count == 0 && m_ressDic[rk].m_storgeType != RessStorgeType.RST_Always)
            {
                m_ressDic.Remove(rk);
            }

        }
    }

    /// <summary>
    /// Keys are resource names and values are their types; a null dictionary does nothing.
    /// </summary>
    public static void RemoveObjectInstanceList(Dictionary<string, RessType> resList = null)
    {
        if (resList != null)
        {
            foreach (KeyValuePair<string, RessType> kvp in resList)
            {
                ResourceMgr.RemoveObjectInstance(kvp.Value, kvp.Key);
            }
        }
    }

    /// <summary>
    /// Destroys the inactive GameObject instances of window, common and fight UI item, monster and
    /// map element entries, which are the ones GetInstantiateAsset would reuse. Active instances
    /// and the templates stay cached, even when a list ends up empty.
    /// </summary>
    public static void ForceClear()
    {
        Dictionary<RessKey, List<UnityEngine.Object>> instDic = new Dictionary<RessKey, List<UnityEngine.Object>>();
        foreach (KeyValuePair<RessKey, ResourceItem> kvp in m_ressDic)
        {
            ResourceItem ri = kvp.Value;
            RessKey rKey = kvp.Key;
            if (rKey.m_type == RessType.RT_Window
                || rKey.m_type == RessType.RT_CommonUItem
                || rKey.m_type == RessType.RT_CommonWindow
                || rKey.m_type == RessType.RT_FightUIItem
                || rKey.m_type == RessType.RT_MonsterPrefab
                || rKey.m_type == RessType.RT_MapElement
                )
            {
                if (ri.m_instanceList.Count > 0)
                {
                    for (int i = 0; i < ri.m_instanceList.Count; i++)
                    {
                        UnityEngine.Object o = ri.m_instanceList[i];
                        if (o is GameObject)
                        {
                            if (o == null)
                            {
                                continue;
                            }
                            GameObject go = (GameObject)o;
                            // Targets are collected in a first pass and removed in a second, so no
                            // instance list is edited while it is being walked by index.
                            if (!go.activeSelf)
                            {
                                if (!instDic.ContainsKey(kvp.Key))
                                {
                                    instDic.Add(kvp.Key, new List<UnityEngine.Object>());
                                }
                                instDic[rKey].Add(o);
                            }
                        }
                    }
                }
            }
        }

        if (instDic.Count > 0)
        {
            foreach (KeyValuePair<RessKey, List<UnityEngine.Object>> kvp in instDic)
            {
                List<UnityEngine.Object> li = kvp.Value;
                ResourceItem ri = m_ressDic[kvp.Key];
                for (int i = 0; i < li.Count; i++)
                {
                    UnityEngine.Object o = li[i];
                    ri.m_instanceList.Remove(o);
                    UnityEngine.Object.Destroy(o);
                }
            }
        }
        instDic.Clear();
    }

}
