/*
 * Shows the rewards from a task, dungeon, expedition, red packet, mail or mine in a popup and
 * animates their reveal. Opening the window runs InitWindowDetail, which takes the RewardData from
 * UITempDataPool, drops zero ids and fills either two fixed slots or a scroll view. It then starts
 * the PlayAnimal coroutine, which fades in items one at a time, hands card rewards to the card-get
 * window and, for expedition awards, shows VIP bonuses before Update counts the amounts up. A
 * background click closes the window and runs the queued callbacks, or skips the animation while
 * it plays.
 */
using UnityEngine;
using System.Collections;
using System;
using tortador;
using System.Collections.Generic;
using zenrelin;
using System.Collections.Generic;
using tortador;
using System.Collections.Generic;
using zenrelin;

/// <summary>
/// 处理任务结果弹出的窗口
/// </summary>
public class HandleTaskResultWindow : WindowRoot
{
	//code - 100000：魔代币。code - 100070：重置武将
    public delegate void CallBack(object p1 = null, object p2 = null);
	public enum ResultType
    { 
        Task = 0,
        Fuben,
        Expedition,
        Hongbao,
        Email,
        Mine
    }

    public delegate void OkCallBack(int id);
    /// <summary>
    /// One-shot close callback. HandleClickBgBtn calls it with m_id (the state passed to
    /// InitWindow) and then clears it, so it must be set again before each opening.
    /// </summary>
    public static OkCallBack m_cbk = null;

    public const int GoldID = 100000;
    public const int GeneralID = 100070;
    private string m_taskPrefabName = "reward_item";
    private TortaDorScollView m_scrollView;
    private GameObject m_taskGB;
    private Transform m_criLabel;
    private RewardData m_reward_data;
    private Camera m_baojiCam;
    private int m_showItemIndex = 0;
    private UIDraggableCamera m_draggableCamera;
    private Vector2 m_scale = new Vector2(0, 135);
    private List<Transform> m_transList = new List<Transform>();
    private bool m_isPlayAnimal = false;
    private bool m_isExpeditionAward = false;
    private int ExpeditionMultTime = 1;

    /// <summary>
    /// FIFO holding pending OK callbacks, so several windows can queue their callbacks before this
    /// one shows. The property below reads the head, a non-null set enqueues and a null set
    /// dequeues.
    /// </summary>
    private static Queue m_okCallBackQueue = new Queue(5);             // 回调数据缓冲队列
    /// <summary>
    /// The getter only peeks. A caller must assign null after invoking to pop the head, as
    /// HandleClickBgBtn does; otherwise the same callback stays first in the queue.
    /// </summary>
    public static CallBack m_okCallBack                                  // 确定
    {
        get
        {
            // 从队列中获取
            if (m_okCallBackQueue.Count > 0)
            {
                return (CallBack)(m_okCallBackQueue.Peek());
            }

            return null;
        }
        set
        {
            // 已获取数据，则释放掉
            if (value == null)
            {
                if (m_okCallBackQueue.Count > 0)
                {
                    m_okCallBackQueue.Dequeue();
                }
                return;
            }

            // 未获取，保持数据，以供后续调用
            m_okCallBackQueue.Enqueue(value);
        }
    }
    /// <summary>
    /// Same queue scheme as the OK callback, used for the refuse callback; a null assignment pops
    /// one entry.
    /// </summary>
    private static Queue m_noCallBackQueue = new Queue(5);             // 回调数据缓冲队列
    public static CallBack m_noCallBack                                  //拒绝
    {
        get
        {
            // 从队列中获取
            if (m_noCallBackQueue.Count > 0)
            {
                return (CallBack)(m_noCallBackQueue.Peek());
            }

            return null;
        }
        set
        {
            // 已获取数据，则释放掉
            if (value == null)
            {
                if (m_noCallBackQueue.Count > 0)
                {
                    m_noCallBackQueue.Dequeue();
                }
                return;
            }

            // 未获取，保持数据，以供后续调用
            m_noCallBackQueue.Enqueue(value);
        }
    }
    public static bool m_canClickCollider = false;
    /// <summary>
    /// State -2 marks an expedition award, which turns on the multiplier seal, the VIP bonus and
    /// the count-up in Update. Any other state is only kept as m_id and passed to m_cbk on close.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        // 开启摄像机
        InitCamera(open);
        base.InitWindow(open, state);

        if (open)
        {
            m_ingoreAnim = false;
            m_isExpeditionAward = (-2 == state);
            // Stops a reveal still running from an earlier opening before the list is rebuilt, and
            // puts the scroll camera back at the top with its tween stopped.
            StopAllCoroutines();
            if (m_draggableCamera != null)
            {
                m_draggableCamera.transform.localPosition = Vector3.zero;
                TweenPosition tp = m_draggableCamera.GetComponent<TweenPosition>();
                if (tp != null)
                    tp.enabled = false;
            }
            InitWindowDetail(state);
        }
        else
        {
            // On close the same reset runs, so a half-finished reveal or camera tween does not
            // carry over to the next opening.
            StopAllCoroutines();
            if (m_draggableCamera != null)
            {
                m_draggableCamera.transform.localPosition = Vector3.zero;
                TweenPosition tp = m_draggableCamera.GetComponent<TweenPosition>();
                if (tp != null)
                    tp.enabled = false;
            }
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // Loads the reward slot prefab once, when the window is created; both the fixed slots and
        // the scroll view clone it.
        m_taskGB = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_taskPrefabName, RessStorgeType.RST_Never);
        SetActive(GetTrans("baojiCam"), false);
    }
    /// <summary>
    /// Draws the critical-hit label with its own camera: it takes a free layer from the window
    /// manager, moves the label onto it, makes baojiCam render only that layer and puts that camera
    /// one depth above this window's camera.
    /// </summary>
    private void SetBaojiLayer()
    {
        m_criLabel = GetTrans("label_BaoJi");
        //改变层次
        int unusedLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);
        NGUITools.SetLayer(m_criLabel.gameObject,unusedLayer);
        Transform tBaojiCam = GetTrans("baojiCam");
        //拿到这个相机
        m_baojiCam = tBaojiCam.GetComponent<Camera>();
        m_baojiCam.cullingMask = 1<<unusedLayer;
        int unusedDepth = m_cameraStruct.m_depth;
		TortaDorTools.SetCameraDepth(m_baojiCam,unusedDepth + 1);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
            return;

        base.HandleWidgetClick(gb);

        // Both the item contents and the background close the window, so a tap on any reward
        // counts as a close or skip.
        switch (gb.name)
        {
            case "contents":
            case "bgBtn":
                HandleClickBgBtn();
                break;
            default: break;
        }
    }

    /// <summary>
    /// While the reveal plays, a click only sets m_ingoreAnim, and PlayAnimal then finishes at
    /// near-zero durations. A click after the reveal closes the window, calls m_cbk with the stored
    /// id, then calls the head of the OK queue with this window as p1 and pops it.
    /// </summary>
    void HandleClickBgBtn()
    { 
		// 需要获取并显示收到的量表红包
		// 若在这里获取的话，每次有任务完成时都需要失能界面，那样太傻了
		// 由于本界面需要被显示的几种情况都是固定的，干脆就把获取收到的量表红包放到这个处理点里吧
		if (HongbaoSys.isNeedDelay)
		{
			HongbaoSys.instance.DelayDisplayLoad();
			HongbaoSys.isNeedDelay = false;
		}
		
        if (!m_isPlayAnimal)
        {
            if (m_draggableCamera != null && m_draggableCamera.GetComponent<SpringPosition>() != null)
                m_draggableCamera.GetComponent<SpringPosition>().target = Vector3.zero;
            InitWindow(false);
            if (m_cbk != null)
            {
                m_cbk(m_id);
                m_cbk = null;
                m_id = 0;
            }

            if (m_okCallBack != null)
            {
                m_okCallBack(this);
                m_okCallBack = null;
            }
        }
        else
        {
            m_ingoreAnim = true;
        }
    }


    void SetRewardData(Transform parent, RateDropItem data)
    {
        SetRewardData(parent, data.id, data.num);
    }

    void SetRewardData(Transform parent, CSItem data)
    {
        SetRewardData(parent, data.id, data.num);
    }
    /// <summary>
    /// Looks the id up in turn in the item table, card states, equipment config, avatar table and
    /// magic-weapon parts, and uses the first that matches. If none matches, the slot keeps only
    /// the reset done at the top.
    /// </summary>
    void SetRewardData(Transform parent, int itemID, int itemNum)
    {
        Transform mwIcon = GetTrans(parent,"icon");
        // 默认发魔武碎片只能是第一个
        ResetMWPartIcon(mwIcon);
        SetMWPartColor(mwIcon,0);
        ResourceSys _resSys = GameRoot.GetGameSystem<ResourceSys>();
        ResItem item = (ResItem)_resSys.GetEntry<ResItemsList>(itemID);
        //设置VIP相关信息
        Transform m_vipRoot = GetTrans(parent,"vip_root");
        SetActive(m_vipRoot, false);

        if (item != null)
        {//找到
            SetActive(GetTrans(parent,"frame"), true);
            SetItemQulity(GetTrans(parent, "frame_quality"), item);
            SetSprite(GetTrans(parent, "icon"), item.icon);
            Transform trans_labelContent = GetTrans(parent, "label_content");
            // NGUI colour codes: for a name "Gold" and amount 50 the label reads a beige "Gold "
            // and then a green "x50".
            SetLabel(trans_labelContent, "[ffe1ad]" + item.name + " " + "[05d300]" + "x" + itemNum);
            
            CheckGemIsCanShow(GetTrans(parent, "frame"), item,true);
            // 通过数据设置名言（VIP加成）
            Transform vipTrans = GetTrans(parent,"vipBonus");
            SetActive(vipTrans, false);
        }
        else
        {
            CardState card = (CardState)_resSys.GetEntry<ResCardStateList>(itemID);
            if (card != null)
            {
                CheckGemIsCanShow(GetTrans(parent, "frame"), item,true);
                if (card == null)
                {
                    CDebug.LogError("[TASK RESULT] check id " + itemID + " in items.xls!!!");
                    SetActive(parent, false);
                    return;
                }
                LoadIcon(GetTrans(parent, "icon"), card.icon);
                SetLabel(GetTrans(parent, "label_content"), "[ffe1ad]" + card.name);
                SetActive(GetTrans(parent, "num"), false);
                SetQulity(GetTrans(parent, "frame_quality"), 0);
            }
            else
            {
                ResItem _equipResource = EquipSys.GetEquipConfig(itemID);

                if (_equipResource != null)
                {
                    SetSprite(GetTrans(parent, "icon"), _equipResource.icon);
                    SetQulity(GetTrans(parent, "frame_quality"), _equipResource.quality);
                    Transform trans_labelContent = GetTrans(parent, "label_content");
                    SetLabel(trans_labelContent, "[ffe1ad]" + _equipResource.name + " " + "[05d300]" + "x" + itemNum);
                }
                else
                {
                    int tmpId = itemID;

                    // Avatar ids differ by sex: when Sex is 2 the lookup uses itemID + 1000, so id
                    // 30 is read from avatar entry 1030.
                    if (CAccMgr.Instance.Sex == 2)
                        tmpId += 1000;

                    ResAvatar _avatar = (ResAvatar)_resSys.GetEntry<ResAvatarList>(tmpId);

                    if (_avatar != null)
                    {
                        SetSprite(GetTrans(parent, "icon"), _avatar.icon);
                        SetQulity(GetTrans(parent, "frame_quality"), _avatar.quality);
                        SetLabel(GetTrans(parent, "label_content"), "[ffe1ad]" + _avatar.name);
                        CheckGemIsCanShow(GetTrans(parent, "frame"), item,true);
                    }else
                    {
                        ResMagicWeaponPart mwPart = (ResMagicWeaponPart)_resSys.GetEntry<ResMagicWeaponPartList>(itemID);
                        if (mwPart != null)
                        { 
                            CheckGemIsCanShow(GetTrans(parent, "frame"), item, true);
                            SetMWPartIcon(mwIcon,mwPart.icon);
                            SetMWPartColor(mwIcon, mwPart.color);
                            SetQulity(GetTrans(parent, "frame_quality"), mwPart.quality);
                            SetLabel(GetTrans(parent, "label_content"), "[ffe1ad]" + mwPart.name + " [05d300]x" + itemNum);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Fills the given slot with the next reward from m_showItemIndex and advances that index. Once
    /// the index reaches the list count the slot is left untouched.
    /// </summary>
    private void SetRewardDataScr(Transform trans, int keyIndex = 0, int index = 0)
    {
        //根据序列号
        if (m_showItemIndex < m_reward_data.m_itemList.Count)
        {
            SetActive(trans, true);
            SetRewardData(trans, m_reward_data.m_itemList[m_showItemIndex].m_id, m_reward_data.m_itemList[m_showItemIndex].m_num);
            m_showItemIndex++;
        }
    }

    /// <summary>
    /// Handed to the scroll view as its item callback; slots are filled in InitWindowDetail
    /// instead.
    /// </summary>
    private void itemClick(Transform trans, int keyIndex = 0, int index = 0)
    { 
        
    }

    /// <summary>
    /// Set by a click during the reveal; PlayAnimal then shortens its tweens and leaves its waits
    /// early.
    /// </summary>
    private bool m_ingoreAnim = false;
    private int m_id = 0;
    private float m_defaultDur = 0.4f;
    /// <summary>
    /// Starts at float.MaxValue so delTime in Update stays negative until PlayAnimal stamps the
    /// real start of the count-up.
    /// </summary>
    private float m_beginTime = float.MaxValue;
    /// <summary>
    /// Length in seconds of the expedition count-up in Update; PlayAnimal's last wait loop also
    /// uses it.
    /// </summary>
    private float m_duration = 0.5f;

    void InitWindowDetail(int id)
    {
		PlayerDelayUISound(EnumUISounds.UI_Receive_Reward_1);
        m_id = id;
        m_isPlayAnimal = false;
        m_beginTime = float.MaxValue;

        //在第一次初始化的时候，清掉多余的
        SetActive(GetTrans("txt_tips"), false);

        m_reward_data = (RewardData)UITempDataPool.GetData(EnumUITempData.ETD_RewardData);
        // Entries with id 0 are removed in place, and i-- re-checks the element that moved into
        // slot i. For example ids [5,0,0,7] become [5,7].
        for (int i = 0; i < m_reward_data.m_itemList.Count; i++)
        {
            if (m_reward_data.m_itemList[i].m_id == 0)
            {
                m_reward_data.m_itemList.RemoveAt(i);
                i--;
            }
        }
        // More than two rewards go into the vertical scroll view. One or two rewards use the fixed
        // slots under item_root, centred without scrolling.
        if (m_reward_data.m_itemList.Count > 2)
        {
            SetActive(GetTrans("scroll_view_root"), true);
            SetActive(GetTrans("item_root"), false);
        }
        else
        {
            SetActive(GetTrans("scroll_view_root"), false);
            SetActive(GetTrans("item_root"), true);
        }

        // The scroll view is built once and then reused: one column with three visible rows, and
        // its drag collider sized to 502x460.
        if (m_scrollView == null)
        {
            m_scrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_taskGB, m_scale,ScrollViewDirection.SVD_Vertical,1, new ItemShowCallBack(itemClick));
            m_scrollView.m_hasShowd = false;
            m_scrollView.InitCameraRowAndColumn(1, 3);
            m_draggableCamera = m_scrollView.getDraggableCamera();
            BoxCollider boxCollider = ((TortaDorDraggableCamraNumRow)m_draggableCamera).transform.GetComponent<BoxCollider>();
            boxCollider.size = new Vector3(502, 460);
        }
        ResourceSys _resSys = GameRoot.GetGameSystem<ResourceSys>();
        m_transList.Clear();
        // GetScrollView returns one slot per reward; each is renamed with its index so GetTrans
        // lookups stay unique.
        if (m_reward_data.m_itemList.Count > 2)
        {
            List<Transform> scrollItems = m_scrollView.GetScrollView(m_reward_data.m_itemList.Count);
            m_draggableCamera.transform.localPosition = Vector3.zero;
            for (int i = 0; i < scrollItems.Count; i++)
            {
                scrollItems[i].name = m_taskPrefabName + i;
                m_transList.Add(scrollItems[i]);
            }
        }
        else 
        {
            // The two fixed slots are made from the prefab on first use and then reused; both are
            // hidden before only the needed ones are shown.
            Transform item1 = GetTrans(GetTrans("item_root"), "reward_item" + 1);
            Transform item2 = GetTrans(GetTrans("item_root"), "reward_item" + 2);
            GameObject go = null;
            if (item1 == null)
            {
                go = (GameObject)GameObject.Instantiate(m_taskGB);
                go.name = "reward_item" + 1;
                item1 = go.transform;
                item1.parent = GetTrans("item_root");
                item1.localPosition = Vector3.zero;
                item1.localScale = Vector3.one;
                NGUITools.SetLayer(go,  GetTrans("item_root").gameObject.layer);
            }
            if (item2 == null)
            {
                go = (GameObject)GameObject.Instantiate(m_taskGB);
                go.name = "reward_item" + 2;
                item2 = go.transform;
                item2.parent = GetTrans("item_root");
                item2.localPosition = Vector3.zero;
                item2.localScale = Vector3.one;
                NGUITools.SetLayer(go, GetTrans("item_root").gameObject.layer);
            }
            SetActive(item1, false);
            SetActive(item2, false);
            if (m_reward_data.m_itemList.Count == 1)
            {
                SetActive(item1,true);
                item1.localPosition = Vector3.zero;
                m_transList.Add(item1);
            }
            else if (m_reward_data.m_itemList.Count == 2)
			{
				SetActive (item1, true);
				SetActive (item2, true);
                // Two items sit 67.5 above and below centre, so they are 135 apart, the same row
                // spacing as m_scale.y in the scroll view.
                item1.localPosition = new Vector3(0, 135f/2, 0);
                item2.localPosition = new Vector3(0, -135f/2, 0);
                m_transList.Add(item1);
                m_transList.Add(item2);
            }
        }

        if (m_isExpeditionAward)
        {
            LuaSystemRoot activityLuaSystem = GameRoot.Instance.GetLuaSystem("ActivityData");
            // Expedition awards read the activity multiplier from the Lua ActivityData system,
            // truncated to an int; any other state uses 1, so no seal is shown.
            ExpeditionMultTime = (int)(activityLuaSystem.GetLuaDoubleData("GetMultipleByType", (int)ActiveType.Expedition));
        }
        else
        {
            ExpeditionMultTime = 1;
        }
        // Slots are filled only when there is exactly one per reward. With an empty list
        // m_transList stays empty and nothing is filled.
        if (m_transList != null && m_transList.Count > 0 && m_transList.Count == m_reward_data.m_itemList.Count)
        {
            for (int i = 0; i < m_transList.Count; i++)
            {
                //只处理contents
                ((UIWidget)GetTrans(m_transList[i], "contents").GetComponent<UIWidget>()).alpha = 0;
                SetRewardData(m_transList[i], m_reward_data.m_itemList[i].m_id, m_reward_data.m_itemList[i].m_num);
                if (m_isExpeditionAward && ExpeditionMultTime > 1)
                {
                    SetActive(GetTrans(m_transList[i], "seal"), true);
                    // For a multiplier of 3 the seal label reads "x3".
                    SetLabel(GetTrans(GetTrans(m_transList[i], "seal"), "label"), TortaDorTools.AssembleStr("x", ExpeditionMultTime));
                }
                else
                {
                    SetActive(GetTrans(m_transList[i], "seal"), false);
                }
            }
        }


        //3次闪烁标记
        StartCoroutine("PlayAnimal");

    }

    IEnumerator PlayAnimal()
    {
        m_isPlayAnimal = true;
        Camera mCamera = new Camera();
        // Dragging is blocked during the reveal so the player's drag does not fight the camera
        // tween below.
        if (m_reward_data.m_itemList.Count > 2)
        {
            ((TortaDorDraggableCamraNumRow)m_draggableCamera).m_isCanTouch = false;
        }

        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        //先暂停0.3s
        int destIndex = -1;
        yield return new WaitForSeconds(0.3f);
        System.Action action = null;
        for (int i = 0; i < m_transList.Count; i++)
        {
            Transform contentsTrans = GetTrans(m_transList[i], "contents");
            ((UIWidget)contentsTrans.GetComponent<UIWidget>()).alpha = 1;
            TweenPosition tp = contentsTrans.GetComponent<TweenPosition>();
            if (m_ingoreAnim)
            { 
                tp.duration = 0.001f;
            }else
            {
                tp.duration = m_defaultDur;
            }
            tp.ResetToBeginning();
            tp.PlayForward();
            // Only three rows are visible, so from the fourth item on, each reveal tweens the
            // camera down one row (m_scale.y = 135) to keep the new item on screen.
            if (i >= 3)
            {
                if (m_ingoreAnim)
                {
                    TweenPosition.Begin(m_draggableCamera.gameObject, 0.001f, new Vector3(m_draggableCamera.transform.localPosition.x, m_draggableCamera.transform.localPosition.y - m_scale.y, m_draggableCamera.transform.localPosition.z));
                }else
                { 
                    TweenPosition.Begin(m_draggableCamera.gameObject, 0.25f, new Vector3(m_draggableCamera.transform.localPosition.x, m_draggableCamera.transform.localPosition.y - m_scale.y, m_draggableCamera.transform.localPosition.z));
                }
            }
            if (!m_ingoreAnim)
            {
                // Waits 0.3 s per item in 0.1 s steps, so a skip click during the wait takes
                // effect within one step.
                for (int a = 0; a < 3 && !m_ingoreAnim; a++)
                {
                    yield return new WaitForSeconds(0.1f);
                }
            }
            //判断当前的Item是否是宝箱
            if (i < m_reward_data.m_itemList.Count && resSys.GetEntry<ResCardStateList>(m_reward_data.m_itemList[i].m_id) != null)
            {//找到卡牌
                // Card rewards open the card-get window unless the Lua activity window is open; in
                // that case the card is added at once with no popup.
                if (!TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.luaWindow,"activity_base_ui_window"))
                { 
                    UITempDataPool.InsetData(EnumUITempData.ETD_GetCardID, m_reward_data.m_itemList[i].m_id);
                    if (action == null)
                    {
                        // The delegate is created once and reused for later cards. It reads i when
                        // it runs, and the loop is held at the while below until then, so i still
                        // points at the current card.
                        action = delegate()
                        {
                            destIndex++;
                            CCardSys.Instance.AddCard(m_reward_data.m_itemList[i].m_id);
                            EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange);
                        };
                    }
                    HandleCardGetWindow.m_callBack = action;
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardGet_ui_window, true);
                }else
                { 
                    destIndex++;
                    CCardSys.Instance.AddCard(m_reward_data.m_itemList[i].m_id);
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange);
                }
            }
            else
            {
                destIndex++;
            }
            //方便如果宝箱有未领取情况下可以直接结束
            while (destIndex != i)
            {
                yield return 0;
            }
        }
        // Dragging is turned back on after the reveal when the list runs past the three visible
        // rows.
        if (m_reward_data.m_itemList.Count > 3)
        { 
            ((TortaDorDraggableCamraNumRow)m_draggableCamera).m_isCanTouch = true;
        }
        int vipLv = VipSys.Instance.GetVipLv();
        BonusItem bonusItem = VipActivityAward.CreatInstance().GetAwardBaseBySysEnum((int)ActiveType.Expedition);
        //不是总表导致vip为0！
        if (m_isExpeditionAward && bonusItem.vip <= vipLv)
        {
            if (!m_ingoreAnim)
            {
                for (int a = 0; a < 3 && !m_ingoreAnim; a++)
                {
                    yield return new WaitForSeconds(0.1f);
                }
            }
            for (int i = 0; i < m_transList.Count; i++)
            {//排属性加成
				// Only rewards with an extra amount get the tag, for example "v5" and "+20%" when
				// the entry holds VIP 5 and a bonus value of 20.
				if(i < m_reward_data.m_itemList.Count && m_reward_data.m_itemList[i].m_addNum > 0)
				{
	                Transform itemTrans = GetTrans(m_transList[i], "vip_root");
	                SetActive(itemTrans, true);
	                SetActive(GetTrans(itemTrans, "vip"), true);
	                SetActive(GetTrans(itemTrans, "num"), true);
	                SetLabel(GetTrans(itemTrans, "vip"), TortaDorTools.AssembleStr("v",bonusItem.vip.ToString()));
	                SetLabel(GetTrans(itemTrans, "num"), TortaDorTools.AssembleStr("+", bonusItem.bonusValue.ToString(), "%"));
				}
            }
            if (!m_ingoreAnim)
            {
                yield return new WaitForSeconds(0.1f);
            }
        }
        // Stamping the game time starts the count-up in Update for expedition awards.
        m_beginTime = GameRoot.m_gameTime;
        //play ui sound
        PlayUISound(EnumFightCommonSounds.ES_GoldRoll);
        if (!m_ingoreAnim)
        {
            // Each step waits 0.1 s times the step index, so the waits grow; a skip click ends the
            // loop at the next check.
            for (int a = 0; a < m_duration / 0.1f && !m_ingoreAnim; a++)
            {
                yield return new WaitForSeconds(0.1f * a);
            }
        }
        // Clearing this flag means the next background click closes the window rather than
        // skipping; the tips text shows that a click is now expected.
        m_isPlayAnimal = false;
        SetActive(GetTrans("txt_tips"), true);
    }

    void Update()
    {
        // delTime stays negative until PlayAnimal sets m_beginTime, so nothing changes during the
        // reveal.
        float delTime = GameRoot.m_gameTime - m_beginTime;
        //判断是否是副本过后的结果通道
        if (!m_isExpeditionAward)
        {
            return;
        }

        if (delTime >= 0)
        {
            //大于零的时候累加，等于时机修改，大于修改最终数值
            if (m_transList != null && m_transList.Count > 0 && m_transList.Count == m_reward_data.m_itemList.Count)
            {
                for (int i = 0; i < m_transList.Count; i++)
                {
                    ResourceSys _resSys = GameRoot.GetGameSystem<ResourceSys>();
                    ResItem item = (ResItem)_resSys.GetEntry<ResItemsList>(m_reward_data.m_itemList[i].m_id);
                    if (item == null)
                        continue;
                    if (delTime <= m_duration)
                    {
                        // Counts up linearly over 0.5 s. For num 100 and addNum 20, delTime 0.25
                        // gives 100 + (int)(0.5 * 20) = 110.
                        int itemNum = m_reward_data.m_itemList[i].m_num + (int)((delTime / 0.5f) * m_reward_data.m_itemList[i].m_addNum);
                        Transform trans_labelContent = GetTrans(m_transList[i], "label_content");
                        SetLabel(trans_labelContent, "[ffe1ad]" + item.name + " " + "[05d300]" + "x" + GetShowNumber(itemNum));
                    }
                    else
                    {
                        // After the duration the label is held at num + addNum, 120 in that
                        // example, and is rewritten every frame.
                        int itemNum = m_reward_data.m_itemList[i].m_num + (int)(m_reward_data.m_itemList[i].m_addNum);
                        Transform trans_labelContent = GetTrans(m_transList[i], "label_content");
                        SetLabel(trans_labelContent, "[ffe1ad]" + item.name + " " + "[05d300]" + "x" + GetShowNumber(itemNum));
                    }
                }
            }
        }

    }

}
