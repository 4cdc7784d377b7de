/*
 * Runs the login game state. Enter shows or hides logo and login-background scene objects based on
 * the current SDK platform and locale. It then starts EnterCoroutine, which waits for CABLoadSys
 * to finish login initialisation, loads sounds and opens either the login window or the logged-in
 * window, and turns login input back on at the end. Init registers HanderEvent so the move-camera
 * event starts the camera animator and schedules HeroJumpAction. DelayScreenRaodong captures a
 * frame into a texture for a particle material, and SendNetRequest sends successful replies to a
 * callback and all other error codes to the error window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoginState : BaseGameState
{
    /// <summary>
    /// Enabled by HanderEvent when the login move-camera event arrives.
    /// </summary>
    public Animator m_animatorCamera;
    /// <summary>
    /// Cleared at the start of every EnterCoroutine run.
    /// </summary>
    public List<GameObject> m_flagList = new List<GameObject>();

    private float m_shakeLeftTime;
    private float m_shakeAmount;
    public AnimMgr m_animMgr;

    /// <summary>
    /// DelayScreen does nothing while this is null.
    /// </summary>
    private GameObject m_raodongObj;

    /// <summary>
    /// Holds the last frame captured by DelayScreen and is replaced on each capture.
    /// </summary>
    private Texture2D tex;

    protected delegate void NetFailCallBack();

    //-------------------------------------------------------------------
    public override void Init()
    {
        // The handler is added only when the event system exists; without it the move-camera event
        // never reaches this state.
        EventSys sys = GameRoot.GetGameSystem<EventSys>();
        if (sys != null)
        {
            sys.AddHander(EEventType.SetLoginMoveCamera,
                          new EventSysCallBack(HanderEvent));
        }
    }

    //-------------------------------------------------------------------
    public override void Enter()
    {
        // On any of the listed SDK platforms, or with the Russian locale, both logo objects are
        // hidden; otherwise only the "logo1" object is shown.
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MIRALIO_ios ||
            TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MIRALIO_android ||
            TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767 ||
            TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767_mc ||
            TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767ios ||
			LocalSys.Instance.IsRussia() )
        {
            TortaDorTools.SetActive(GameObject.Find("daofengbaye_mo_01_logo1"), false);
            TortaDorTools.SetActive(GameObject.Find("daofengbaye_mo_01_logo"), false);
        }
        else
        {
            TortaDorTools.SetActive(GameObject.Find("daofengbaye_mo_01_logo1"), true);
            TortaDorTools.SetActive(GameObject.Find("daofengbaye_mo_01_logo"), false);
        }
        // Chooses one login background. The second test calls GetClientCurSdkPlatform rather than
        // GetCurrentSdkPlatform, so it compares a separately reported platform value.
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_YingyongBao ||
            TortadorVersion.Instance.GetClientCurSdkPlatform() == ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_IPAY ||
            TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_YYB)
        {
            TortaDorTools.SetActive(GameObject.Find("denglujiemian"), false);
            TortaDorTools.SetActive(GameObject.Find("denglujiemian_wangzhe"), false);

            // In this branch the object itself is not toggled; each of its children is activated
            // one by one, and nothing happens if Find returns null.
            var baye = GameObject.Find("denglujiemian_baye");
            if (baye != null)
            {
                for (int i = 0; i < baye.transform.childCount; ++i)
                {
                    TortaDorTools.SetActive(baye.transform.GetChild(i).gameObject, true);
                }
            }
        }
        else if (TortadorVersion.Instance.GetCurrentSdkPlatform() ==
                 ENUM_SDK_PLATFORM.ESP_papaPay)
        {
            TortaDorTools.SetActive(GameObject.Find("denglujiemian"), false);
            TortaDorTools.SetActive(GameObject.Find("denglujiemian_baye"), false);
            TortaDorTools.SetActive(GameObject.Find("denglujiemian_wangzhe"), true);
        }
        else if (TortadorVersion.Instance.GetCurrentSdkPlatform() ==
                 ENUM_SDK_PLATFORM.ESP_MiLi_iOS)
        {
            TortaDorTools.SetActive(GameObject.Find("denglujiemian"), false);
            TortaDorTools.SetActive(GameObject.Find("denglujiemian_baye"), false);
            TortaDorTools.SetActive(GameObject.Find("denglujiemian_wangzhe"), false);
            TortaDorTools.SetActive(GameObject.Find("denglujiemian_wangzhe"), false);
            TortaDorTools.SetActive(GameObject.Find("denglujiemian_daofengsanguo"), true);
        }
        else
        {
            TortaDorTools.SetActive(GameObject.Find("denglujiemian"), true);
            TortaDorTools.SetActive(GameObject.Find("denglujiemian_baye"), false);
            TortaDorTools.SetActive(GameObject.Find("denglujiemian_wangzhe"), false);
            TortaDorTools.SetActive(GameObject.Find("denglujiemian_daofengsanguo"), false);
        }

        // The rest of the setup runs in a coroutine so it can wait for the loading system without
        // blocking Enter.
        StartCoroutine(EnterCoroutine());
    }
    //-------------------------------------------------------------------
    IEnumerator EnterCoroutine()
    {
        // Login input stays disabled for the whole wait and window setup, and is turned back on at
        // the end of this coroutine.
        LoginWindow.EnableLogin = false;
        // Polls about once a frame, since each wait lasts the previous frame's deltaTime, until
        // the login init flag is set.
        while (!CABLoadSys.Instance.m_initLoginDone)
            yield return new WaitForSeconds(Time.deltaTime);

        TortaDorTools.LogCampTime("ElseSounds Init");
        TortaDorWindowMgr.Instance.InitWaitWindow();
        // Progress goes from 0 here to 1 after the windows are set up, and base.Enter runs only
        // after that.
        m_progressValue = 0.0f;
		
        InitSounds();
        m_flagList.Clear();
        TortaDorTools.LogCampTime("ElseSounds Init");

        // When MultiLangWindow.m_type is 1, the logged-in window is shown with LoginAuthSys's
        // selected server, and m_type is reset to 0 so the next entry takes the other branch.
        // Otherwise the login window is shown and the logged-in window is prepared but kept
        // hidden.
        if (MultiLangWindow.m_type == 1)
        {
            TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.login_ui_window, RessType.RT_CommonWindow, RessStorgeType.RST_Never, "");
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Logined_ui_window, RessType.RT_CommonWindow, true);
            LoginedWindow window = (LoginedWindow)TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.Logined_ui_window, "");
            AuthServer serverData = GameRoot.GetGameSystem<LoginAuthSys>().asMgr;
            window.InitServerView(serverData.m_selServer);

            MultiLangWindow.m_type = 0;
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.login_ui_window, RessType.RT_CommonWindow, true);

            TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.Logined_ui_window, RessType.RT_CommonWindow, RessStorgeType.RST_Never, "");
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Logined_ui_window, RessType.RT_CommonWindow, false);
            
        }  


        m_progressValue = 1.0f;

        base.Enter();

        // Removes the update UI once the login windows are in place.
        TortaDorWindowMgr.Instance.DestoryUpdateUI();

        // On iOS, unless the language is tw or ru, the "daofeng_zi4" object is hidden as soon as
        // it appears.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (LocalSys.Instance.Language != EnumLocalLanguage.tw&&LocalSys.Instance.Language != EnumLocalLanguage.ru)
			{
                StartCoroutine(DelayHiden());
            }
            
        }

        LoginWindow.EnableLogin = true;
    }


    //---------------------------------------
    public override void Leave()
    {        
        base.Leave();        
    }
    //---------------------------------------
    IEnumerator DelayHiden()
    {
        GameObject daofengzi = GameObject.Find("daofeng_zi4");
        // Find is run again after each short wait, so the coroutine keeps polling until the object
        // exists.
        while (daofengzi == null)
        {
            daofengzi = GameObject.Find("daofeng_zi4");
            yield return new WaitForSeconds(Time.deltaTime);
        }
        NGUITools.SetActive(daofengzi, false);
    }

    //-------------------------------------------------------------------
    public void DelayScreenRaodong()
    {
        StartCoroutine(DelayScreen());
    }
    //-------------------------------------------------------------------
    IEnumerator DelayScreen()   //将上一帧的图做为初始图开始绘制
    {
        // Waiting for the end of the frame lets the current frame finish rendering before the
        // capture.
        yield return new WaitForEndOfFrame();

        if (m_raodongObj != null)
        {
            m_raodongObj.SetActive(true);

            ParticleSystem system = m_raodongObj.GetComponent<ParticleSystem>();
            GameObject camera = GameObject.Find("Camera_denglu");
            Camera cam = camera.GetComponent<Camera>();

            if (system != null)
            {
                // The texture size comes from Camera.main, but the frame is rendered by the
                // "Camera_denglu" camera, and the render texture has no depth buffer.
                RenderTexture rt = new RenderTexture(
                    (int)Camera.main.pixelWidth,
                    (int)Camera.main.pixelHeight,
                    0);

                // The camera renders once into rt, and rt is then made active so that ReadPixels
                // copies from it instead of from the screen.
                cam.targetTexture = rt;
                cam.Render();

                RenderTexture.active = rt;
                tex = new Texture2D(
                    (int)Camera.main.pixelWidth,
                    (int)Camera.main.pixelHeight,
                    TextureFormat.RGB24,
                    true);

                tex.ReadPixels(
                    new Rect(
                    0, 0,
                    Camera.main.pixelWidth,
                    Camera.main.pixelHeight),
                    0, 0, false);

                // Both targets are cleared so later renders go back to the screen, and only then
                // is the temporary render texture destroyed.
                cam.targetTexture = null;
                RenderTexture.active = null;

                GameObject.Destroy(rt);
                // Apply pushes the pixels read above to the texture; it was created with mipmaps,
                // so Apply also fills those levels.
                tex.Apply();
            }

            // The captured frame is set as the material's "_ScrenTex" texture, which is shared by
            // every renderer using that material.
            system.renderer.sharedMaterial.SetTexture("_ScrenTex", tex);
        }
    }
    //-------------------------------------------------------------------
    public string GetScreenPath()
    {
        string tmpPath = null;
        // Mobile builds use persistentDataPath, a Windows player uses dataPath, and the editor
        // uses dataPath with "/Assets" removed; for example, "C:/Proj/Assets" becomes "C:/Proj".
        // Other platforms get null.
        if (Application.platform == RuntimePlatform.Android ||
            Application.platform == RuntimePlatform.IPhonePlayer)
        {
            tmpPath = Application.persistentDataPath;
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            tmpPath = Application.dataPath;
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            tmpPath = Application.dataPath;
            tmpPath = tmpPath.Replace("/Assets", null);
        }

        return tmpPath;
    }

    //-------------------------------------------------------------------
    public override EGameStateType GetStateType()
    {
        return EGameStateType.LoginState;
    }

    //-------------------------------------------------------------------
    public void delayParticleShow()
    {
    }

    //-------------------------------------------------------------------
    IEnumerator DelayShowFlag()
    {
        yield return new WaitForSeconds(0.1f);
    }

    //-------------------------------------------------------------------
    public void HanderEvent(EEventType eventId, object param1, object param2)
    {
        // Invoke looks up HeroJumpAction by name on this component and calls it 1.5 seconds later.
        m_animatorCamera.enabled = true;

        Invoke("HeroJumpAction", 1.5f);
    }

    //-------------------------------------------------------------------
    public void PlayChuChang01End()
    {
        // Starts the second entrance animation once the first one ends, passing 1.0f to the
        // animation manager.
        m_animMgr.PlayChuChang02(1.0f);
    }

    //-------------------------------------------------------------------
    void InitSounds()
    {
        SoundManager.instance.InitSounds(EnumSceneType.EST_MainCity);
    }

    //-------------------------------------------------------------------
    protected void SendNetRequest(tortador.CS_CMD cmd, tortador.CSPackageBody body, NetMsgCallBack dCallBack, NetFailCallBack failCallBack = null)
    {
        // Wraps CNetSys.SendNetMsg. Each reply's errno is logged; COMMON_SUCCESS passes the
        // message to dCallBack, and any other code is stored in HandleErrorWindow.m_contentID
        // before the error window opens, and then failCallBack runs if it was given.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(cmd, body,
           ((tortador.SCPackage msg) =>
           {
               CDebug.Log(msg.head.errno);

               switch (msg.head.errno)
               {
                   case tortador.CS_ERRNO.COMMON_SUCCESS:
                       {
                           dCallBack(msg);
                           break;
                       }
                   default:
                       {
                           HandleErrorWindow.m_contentID = (int)msg.head.errno;
                           TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);

                           if (failCallBack != null)
                           {
                               failCallBack();
                           }
                           break;
                       }
               }
           }));
    }
}
