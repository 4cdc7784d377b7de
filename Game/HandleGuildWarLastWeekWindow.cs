/*
 * Shows last week's guild war results: the top three guilds' names and leaders in labels, plus 3D
 * models of each leader placed under three scene anchors and drawn by a scene camera that sees
 * only one reserved layer. Opening the window calls InitWindowDetail, which takes the cached
 * result from CGuildWarSys, rebuilds the models through InitTopThree and SetCamera, and then fills
 * the labels. The this-server and cross-server buttons request fresh data and rerun
 * InitWindowDetail with the matching flag. CreateWindow has to run first, because it looks up the
 * anchors and registers the handler that moves wing objects onto the same reserved layer.
 */
using UnityEngine;
using System;
using tortador;
using zenrelin;

public class HandleGuildWarLastWeekWindow : WindowRoot 
{
    /// <summary>
    /// Result being shown. Its result list is read by index 0 to 2 for the labels, the models and
    /// the guild click handler.
    /// </summary>
    private tortador.SCGWarDuelResult m_PKWarAllResLast;

     /// <summary>
     /// True while the window is shown; the wing event handler ignores events while it is false.
     /// </summary>
     bool m_open = false;
    /// <summary>
    /// Layer shared by the leader models, the banner and the scene camera. The value -1 means none
    /// is chosen yet, and SetCamera or the wing handler takes one from getUnusedLayer the first
    /// time it is needed.
    /// </summary>
    int m_heroLayer = -1;

    /// <summary>
    /// Also passed to the rank window as state 0 or 1, and to the last-week data request from the
    /// rank button.
    /// </summary>
    private bool m_isISGWFlag = false; // 跨服or本服
    Transform m_peopleRoot = null; //场景节点
    Transform m_fristTrans = null, m_secondTrans = null, m_thirdTrans = null; //前三名location

    private bool wingSetWell = false;
    /// <summary>
    /// m_open is stored before the detail work so the wing handler sees it. Opening always starts
    /// on this server's results, because InitWindowDetail is called with its default flag.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);

        m_open = open;
        if (open)
        {
            InitWindowDetail();
        }
        else
        {
            CloseWindowDetail();
        }

    }




    private void CloseWindowDetail()
    {
        // Dropping the layer makes the next open ask getUnusedLayer for one again.
        m_heroLayer = -1;
        wingSetWell = false;
    }


    protected override void CreateWindow()
    {
        base.CreateWindow();

        // The anchors are looked up only once here; InitTopThree skips all model work when
        // scene_root is not found.
        m_peopleRoot = GetTrans("scene_root");
        m_fristTrans = TortaDorUITools.GetTrans(m_peopleRoot, "first_root");
        m_secondTrans = TortaDorUITools.GetTrans(m_peopleRoot, "second_root");
        m_thirdTrans = TortaDorUITools.GetTrans(m_peopleRoot, "third_root");


        SetLabel("guild1/noInfo", TextData.GetText(171237));
        SetLabel("guild2/noInfo", TextData.GetText(171237));
        SetLabel("guild3/noInfo", TextData.GetText(171237));


        SetLabel("anchor_left/rankBtn/txt", TextData.GetText(500066));
        SetLabel("top_right/curr_service/txt", TextData.GetText(500067));
        SetLabel("top_right/inter_service/txt", TextData.GetText(500068));
        SetLabel("ruleBtn/txt", TextData.GetText(500069));

        if (LocalSys.Instance.IsMIRALIO)
        {
            SetLabelVN("guild1/noInfo", 171237);
            SetLabelVN("guild2/noInfo", 171237);
            SetLabelVN("guild3/noInfo", 171237);

            SetLabelVN("anchor_left/rankBtn/txt", 500066);
            SetLabelVN("top_right/curr_service/txt", 500067);
            SetLabelVN("top_right/inter_service/txt", 500068);
            SetLabelVN("ruleBtn/txt", 500069);
        }

        // Visible width in UI units is the screen aspect ratio times the manager's UI height. For
        // example, 1920x1080 with a height of 720 gives 1280, so the anchors go to x = -640 and x
        // = 640 and keep their y and z.
        float screenWidth = (float)UnityEngine.Screen.width * 1.0f / (float)UnityEngine.Screen.height * TortaDorWindowMgr.Instance.GetScreenHeight();
        GetTrans("anchor_left").localPosition = new Vector3(-screenWidth / 2.0f, GetTrans("anchor_left").localPosition.y, GetTrans("anchor_left").localPosition.z);
        GetTrans("anchor_right").localPosition = new Vector3(screenWidth / 2.0f, GetTrans("anchor_right").localPosition.y, GetTrans("anchor_right").localPosition.z);

        // Registered once for each CreateWindow call. A wing object announced while the window is
        // open is moved to the hero layer, because the scene camera's culling mask covers only
        // that layer.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_InitWingWell, (eventId, p1, p2) =>
        {
            if (m_open && (GameObject)p1 != null)
            {
                if (m_heroLayer == -1)
                {
                    m_heroLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);
                }

                NGUITools.SetLayer((GameObject)p1, m_heroLayer);
            }
        });
    }


    /// <summary>
    /// The flag is false for this server and true for cross-server. The two toggle buttons get
    /// opposite gray states from it.
    /// </summary>
    private void InitWindowDetail(bool is_isgwFlag = false)
    {
        m_isISGWFlag = is_isgwFlag;
        SetGray(GetTrans("curr_service"), !m_isISGWFlag);
        SetGray(GetTrans("inter_service"), m_isISGWFlag);

        // When no cached result exists, a newly constructed result is displayed instead.
        if(NullUtil.IsNull(CGuildWarSys.Instance.m_gwDuelResult_last))
        {
            m_PKWarAllResLast = new tortador.SCGWarDuelResult();
        }
        else
        {
            m_PKWarAllResLast = CGuildWarSys.Instance.m_gwDuelResult_last;
        }

        // The models are built before the labels. InitTopThree also ends by calling SetCamera.
        InitTopThree();

        // Slots guild1 to guild3 map to result indices 0 to 2. For example, with two results
        // guild3 hides its name, leader and title and shows the noInfo text.
        for (int i = 0; i < 3; i++)
        {
            Transform guildTrans = GetTrans("guild" + (i + 1));
            if(i < m_PKWarAllResLast.result.Count)
            {
                SetActive(GetTrans(guildTrans , "guildName"), true);
                SetActive(GetTrans(guildTrans, "masterName"), true);
                SetActive(GetTrans(guildTrans, "noInfo"), false);
                SetLabel(GetTrans(guildTrans, "guildName"), m_PKWarAllResLast.result[i].name);
                SetLabel(GetTrans(guildTrans, "masterName"), m_PKWarAllResLast.result[i].leader.name);

                CPlayerTitleSys.Instance.ShowOrHideChengHaoTitle(GetTrans(guildTrans, "ico_title"), m_PKWarAllResLast.result[i].leader.title, m_PKWarAllResLast.result[i].leader.title_hide);
            }
            else
            {
                SetActive(GetTrans(guildTrans, "guildName"), false);
                SetActive(GetTrans(guildTrans, "masterName"), false);
                SetActive(GetTrans(guildTrans, "ico_title"), false);
                SetActive(GetTrans(guildTrans, "noInfo"), true);
            }
        }
        SetLabel(GetTrans("tips"), TextData.GetText(171239));


        if (!LocalSys.Instance.IsSMT() && !LocalSys.Instance.Is_OverSea_EU_AM() && !LocalSys.Instance.IsArab)
        {
            LocalSys.Instance.IsHuaWeiOverSea();
        }
        
        if (m_isISGWFlag)
        {
            SetLabel(GetTrans("tips"), TextData.GetText(190069));

            SetLabel(GetTrans("title/txt"), TextData.GetText(190068));
        }
        else
        {
            SetLabel(GetTrans("tips"), TextData.GetText(171239));
            SetLabel(GetTrans("title/txt"), TextData.GetText(190072));
        }


        SetLabel(GetTrans("tips"), TextData.GetText(171239));
        

        // In these regions the children under "yi", "er" and "san" are shown only when the
        // language is ZN, and hidden otherwise.
        if (LocalSys.Instance.IsSMT() || LocalSys.Instance.Is_OverSea_EU_AM() || LocalSys.Instance.IsArab || LocalSys.Instance.IsHuaWeiOverSea())
        {
            LangEnum lang = MultilingualSys.Instance.GetLang();
            bool is_cn = lang == LangEnum.ZN ? true : false;
            string[] arr = { "yi", "er", "san" };
            for (int j = 0; j < arr.Length; j++)
            {
                Transform root = GetTrans(arr[j]);
                for (int jj = 0; jj < root.childCount; jj++)
                { 
                    SetActive(root.GetChild(jj), is_cn);
                }
            }
        }

        // This last branch decides which tips and title text remain, depending on the flag.
        if (m_isISGWFlag)
        {
            SetLabel(GetTrans("tips"), TextData.GetText(190069));

            SetLabel(GetTrans("title/txt"), TextData.GetText(190068));
        }
        else
        {
            SetLabel(GetTrans("tips"), TextData.GetText(171239));
            SetLabel(GetTrans("title/txt"), TextData.GetText(190072));
        }

    }


    /// <summary>
    /// Clicks are routed by the clicked object's name. The guild check below still runs after the
    /// switch.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            case "btn_back":
                // Tells the main window to change its show type, then closes this window through
                // InitWindow(false) so the close reset runs.
                HandleGuildWarMainWindow.SetShowType(false);
                InitWindow(false);
                break;
            case "reward":
                // The rank window gets state 0 for this server and 1 for cross-server.
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_rank_ui_window, true, (!m_isISGWFlag) ? 0 : 1, "");
                break;
            case "ruleBtn":
                ShowHelpInfoWindow();
                break;
            case "rankBtn":
                {
                    // The last-week rank window opens only after the request for the current side
                    // returns code 0; any other code shows a tip instead.
                    CGuildWarSys.Instance.UINetDataReqLastWeek((code) =>
                    {
                        if (code == 0)
                        {
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_lastweek_rank_ui_window, true, 0, "");
                        }
                        else
                        {
                            ShowTips("请求数据失败");
                        }
                    }, m_isISGWFlag);
                }
                break;
            case "curr_service":
                // The toggles act only when switching sides. They request the other side's data
                // and redraw with its flag on code 0; clicking the side already shown does
                // nothing.
                if(m_isISGWFlag)
                {
                    CGuildWarSys.Instance.UINetDataReqLastWeek((code) =>
                    {
                        if(code == 0)
                        {
                            InitWindowDetail();
                        }
                    }, false);
                }
                break;
            case "inter_service":
                if(!m_isISGWFlag)
                {
                    CGuildWarSys.Instance.UINetDataReqLastWeek((code) =>
                    {
                        if (code == 0)
                        {
                            InitWindowDetail(true);
                        }
                    }, true);
                }
                break;
            default:
                break;
        }

        if (gb.name.Contains("guild"))
        {
            // The digits after the "guild" prefix give the slot. For example, "guild2" becomes
            // index 1, which views result[1]'s gid with its leader's zid; indices outside the
            // result list are ignored.
            int pre = "guild".Length;
            int index = int.Parse(gb.name.Substring(pre, gb.name.Length - pre)) - 1;
            if(index < m_PKWarAllResLast.result.Count && index >= 0)
            {
                CGuildWarSys.Instance.ViewGuid((int)m_PKWarAllResLast.result[index].gid, 0, m_PKWarAllResLast.result[index].leader.zid);
            }
        }
    }



    public HandleGuildWarLastWeekWindow()
    {
    }

    /// <summary>
    /// Each of the three anchors is shown and rebuilt when the result has an entry for it, and
    /// hidden otherwise.
    /// </summary>
    private void InitTopThree()
    {
        if (m_peopleRoot != null)
        {
            for (int i = 0; i < 3; i++)
            {
                Transform rootTrans = null;
                if (i == 0)
                {
                    rootTrans = m_fristTrans;
                }
                else if (i == 1)
                {
                    rootTrans = m_secondTrans;
                }
                else if (i == 2)
                {
                    rootTrans = m_thirdTrans;
                }
                if (i < m_PKWarAllResLast.result.Count)
                {
                    rootTrans.gameObject.SetActive(true);
                    // Children are removed from last to first because indices shift as they go.
                    // DestroyImmediate removes the old model before the new one is parented, so
                    // reopening does not stack models.
                    for (int j = rootTrans.childCount - 1; j >= 0; j--)
                    {
                        Transform child = rootTrans.GetChild(j);
                        GameObject.DestroyImmediate(child.gameObject);
                    }
                    // The model prefab comes from the avatar config entry for the leader's avatar
                    // id.
                    ResAvatar resAvatar = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(m_PKWarAllResLast.result[i].leader.avatar) as ResAvatar;
                    GameObject gb = ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, resAvatar.prefeb, RessStorgeType.RST_Never, true, false) as GameObject;
                    if (gb != null)
                    {

                        Transform child = gb.transform.Find("shadow");
                        if (child != null)
                        {
                            child.gameObject.SetActive(false);
                        }

                        // The object is parented to the anchor and its local transform is reset,
                        // so the model sits exactly on the anchor at unit scale.
                        gb.SetActive(true);
                        gb.tag = "Enemy";
                        gb.transform.parent = rootTrans;
                        gb.transform.localPosition = Vector3.zero;
                        gb.transform.localScale = Vector3.one;
                        gb.transform.localEulerAngles = Vector3.zero;
                        InitPeopleInfo(m_PKWarAllResLast.result[i], gb);
                        // Particle sizing is deferred through TimerSys and uses the anchor's world
                        // x scale.
                        TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
                        {
                            AutoSizeParticle(gb, rootTrans.lossyScale.x);
                        });
                    }
                }
                else
                {
                    rootTrans.gameObject.SetActive(false);
                }
            }
        }
        SetCamera();
    }

    /// <summary>
    /// The leader scene, the banner and the scene camera share one layer, so the camera draws only
    /// those objects.
    /// </summary>
    private void SetCamera()
    {
        if (m_heroLayer == -1)
        {
            m_heroLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);
        }


        NGUITools.SetLayer(m_peopleRoot.gameObject, m_heroLayer);

        Transform pbnTrans = TortaDorUITools.GetTrans(this.transform, "BannerPos");
        if (pbnTrans != null)
        {
            NGUITools.SetLayer(pbnTrans.gameObject, m_heroLayer);
        }


        Transform mainTrans = GetTrans(m_peopleRoot, "Main Camera");
        if (mainTrans != null)
        {
            Camera cam = mainTrans.camera;
            // Depth is one less than the window's camera struct depth, or -1 when there is none.
            // For example, 10 gives 9, and a camera with lower depth renders earlier.
            if (m_cameraStruct != null)
                TortaDorTools.SetCameraDepth(cam, m_cameraStruct.m_depth - 1);
            else
                TortaDorTools.SetCameraDepth(cam, -1);
            // Only the hero layer is drawn; for example, layer 9 gives a mask of 512.
            cam.cullingMask = 1 << m_heroLayer;
        }
    }

    /// <summary>
    /// Fills the model's change controller from the leader's appearance data (wing, clothes, sex
    /// and weapon) before Init builds the look.
    /// </summary>
    private void InitPeopleInfo(GWarDuelResultItem peopleInfo, GameObject gb)
    {
        Transform mesg = TortaDorUITools.GetTrans(gb.transform, "MeshRenderer");
        TortaDorTools.GetOrAddComponent<ShaderController>(gb);
        TortaDorTools.GetOrAddComponent<AnimMgr>(gb);

        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        ResAvatar resAvatar = (zenrelin.ResAvatar)resSys.GetEntry<zenrelin.ResAvatarList>(peopleInfo.leader.avatar);
        ChangeControllerMgr changeControllerMgr = TortaDorTools.GetOrAddComponent<ChangeControllerMgr>(gb);
        changeControllerMgr.m_isSelf = false;
        changeControllerMgr.m_wingAdv = peopleInfo.leader.wing_adv;
        changeControllerMgr.m_wingLev = peopleInfo.leader.wing_lev;
        changeControllerMgr.m_clothesHoleLevel = peopleInfo.leader.avatar_pos;
        changeControllerMgr.m_isInScene = true;
        changeControllerMgr.m_wingHide = peopleInfo.leader.wing_hide;
        if (resAvatar != null)
        {
            changeControllerMgr.RoleSex = resAvatar.sex;
        }

        ResItem equipData = EquipSys.GetEquipConfig(peopleInfo.leader.weapon);
        // The weapon id is overwritten in the result item itself, so later reads of this leader
        // see the new id.
        if (equipData == null) // 当武器id 是0 的时候
        {
            peopleInfo.leader.weapon = 809000; //随意赋值一个weapon_id ;
        }
        EquipData weapon = new EquipData(peopleInfo.leader.weapon);
        weapon.m_UseWeaponAvatarID = peopleInfo.leader.weapon_avatar;
        changeControllerMgr.m_weapon = weapon;

        // Init is called last, after every field it reads has been set.
        changeControllerMgr.Init();
    }

}
