/*
 * Runs a guild mining screen: it shows guild level, base reward, stone contribution and dig
 * counts, lays out reward icons for four mine options, and plays a miner model's dig animation
 * with bomb effects. UI lookups happen in end-of-frame steps of a coroutine started on open, and a
 * refresh that arrives earlier is stored and replayed when it ends. A mine click passes the mine
 * number and an unlock callback out through m_onMineClicked, and m_isDig blocks further clicks
 * until something clears it. When the attack animation ends, Update fires m_onMinerAnimEnd once
 * and drops it.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;

public class HandleGuildMineWindow : TopBarRoot
{
    #region event响应

    /// <summary>
    /// Receives the mine number parsed from the clicked item's name, plus ResetDig so the owner can
    /// unlock clicks when its request completes.
    /// </summary>
    public Action<int, Action> m_onMineClicked;
    /// <summary>
    /// Fired from UpdateAnimate when the attack animation ends, then set to null in
    /// OnPlayEffectEnd, so the owner must assign it again for each dig it wants reported.
    /// </summary>
    public Action m_onMinerAnimEnd;

    #endregion

    #region UI组件
        
    /// <summary>
    /// Filled in SetTransActive with option/item1 to item4 in order; index i matches mineprice[i]
    /// and mineshow[i] in RefreshMineItemView.
    /// </summary>
    private List<Transform> m_mineItems;

    private Transform m_digTimes;//今日挖矿次数
    private Transform m_level;//工会等级
    private Transform m_baseReward;
    private Transform m_colorStoneNum;//当前贡献
    private Transform m_miner;//挖矿人
    private Animator m_minerAnimator;
    private Animator m_mineBombAni;//炸弹
    private Transform m_mineBomb;//炸弹
    private Transform m_mineBombFX;//炸弹
    private Transform m_baoJiFX;//暴击1
    private Transform m_limitLabel;
    private Transform m_godMineDigTimes;//神矿挖矿次数

    private Transform m_animationRoot;
    private Transform m_backgroundRoot;
    private Transform m_fxRoot;
    private Transform m_staticRoot;

    #endregion

    #region data

    ResourceSys m_ressys = null;

    private Vector3 m_minerRotate = new Vector3(11f, -168, 1.4f);
    private Vector3 m_minerScale = new Vector3(105f, 105f, 105f);

	/// <summary>
	/// Y angles indexed by the type passed to PlayMinerAnimation: index 0 for idle and 1 to 4 for
	/// the four mines.
	/// </summary>
	private List<int> m_minerRotateY = new List<int>{-168,-138,-165,171,200};

    /// <summary>
    /// While true, HandleWidgetClick ignores every click; cleared by ResetDig, the idle animation
    /// or the end of the attack state.
    /// </summary>
    private bool m_isDig;

    /// <summary>
    /// Horizontal spacing in local units between reward icons placed by SetShowAwardList.
    /// </summary>
    private int m_rewardIconWidth = 52;

    /// <summary>
    /// Becomes true only at the end of SetTransActive; m_needRefresh records that RefreshMineWindow
    /// was called before then and must be replayed.
    /// </summary>
    private bool m_loadWindowFinish;
    private bool m_needRefresh;

    #endregion

    #region 系统函数
	/// <summary>
	/// The top bar and UI lookups start only when opening; the fields filled by the coroutine stay
	/// null until it has run.
	/// </summary>
	public override void InitWindow( bool open = true, int state = 0 )
	{
        InitCamera( open,true,true,false);
		base.InitWindow( open, state );
		if (open)
        {
            InitTopBar();            
			StartCoroutine(SetTransActive());
        }
	}

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();
        InitResourceSys();
        // Re-renders the member counter when the set of members able to gain experience changes;
        // skipped if the label was not found.
        EventSys.Instance.AddHander(EEventType.Guild_CanGainExpMemberChanged, 
            (type, o1, o2) =>
            {
                if (null != m_limitLabel)
                {
                    SetLimitLabel();
                }
            });
        SetLabelVN("tag/label", 510008);
        // Overseas builds replace the tag label text set just above.
        if (LocalSys.Instance.IsOverSea())
        {
            SetLabelForce("tag/label",302669);
        }
    }

    /// <summary>
    /// Shows members able to gain mine experience against the guild's maximum member count, e.g.
    /// "12/30".
    /// </summary>
    private void SetLimitLabel()
    {
        SetLabel(GetTrans(GetTrans("limit"), "label1"), TextData.GetText(100480));
        SetLabel(GetTrans(GetTrans("limit"), "label3"), TextData.GetText(100481));
        SetLabel(m_limitLabel, GuildSys.Instance.GetCanGainExpMemberNum(GuildActivity.Mine) + "/" + GuildSys.Instance.GetMaxGuildMemberNum());
    }

    private void InitResourceSys()
    {
        m_ressys = GameRoot.GetGameSystem<ResourceSys>() as ResourceSys;
    }

    private void SetUIElement()
    {
        // Reset here so any refresh before the open coroutine finishes is deferred.
        m_loadWindowFinish = false;

        var limit = GetTrans("limit");
        m_limitLabel = GetTrans(limit, "label2");
        SetActive(limit,true);
    }

    /// <summary>
    /// Activates and looks up the window's roots one at a time, waiting for the end of a frame
    /// before each, so the work is spread over several frames. Each block runs only while its root
    /// field is still null, so a reopened window skips lookups already done. At the end it marks
    /// loading finished and replays a deferred refresh.
    /// </summary>
    private IEnumerator SetTransActive()
    {
        yield return new WaitForEndOfFrame();

        if (m_backgroundRoot == null)
        {
            m_backgroundRoot = GetTrans("background_ui_root");
            if (!m_backgroundRoot.gameObject.activeSelf)
            {
                SetActive(m_backgroundRoot, true);
            }
        }

        yield return new WaitForEndOfFrame();

        if (m_staticRoot == null)
        {
            m_staticRoot = GetTrans("static_root");
            if (!m_staticRoot.gameObject.activeSelf)
            {
                SetActive(m_staticRoot, true);
            }
        }

        yield return new WaitForEndOfFrame();

        if (m_animationRoot == null)
        {
            m_animationRoot = GetTrans("animation_ui_root_");
            if (!m_animationRoot.gameObject.activeSelf)
            {
                SetActive(m_animationRoot, true);
            }
            m_mineItems = new List<Transform>();
            var option = GetTrans("option");
            // Collects item1 to item4; the bound 5 is exclusive.
            for (int i = 1; i < 5; i++)
            {
                var item = GetTrans(option, "item" + i);
                m_mineItems.Add(item);
            }

            
			var tips1 = GetTrans("tips1");
			m_digTimes = GetTrans(tips1, "label");

            var tips = GetTrans("tips");
            m_level = GetTrans(GetTrans(tips, "label1"), "label");
            m_baseReward = GetTrans(GetTrans(tips, "label2"), "label");
            m_colorStoneNum = GetTrans(GetTrans(tips, "label3"), "label");

            var tips2 = GetTrans("tips2");
            m_godMineDigTimes = GetTrans(tips2, "label");
        }

        yield return new WaitForEndOfFrame();

        if (m_fxRoot == null)
        {
            m_fxRoot = GetTrans("fx_root");
            SetActive(m_fxRoot, true);
            // Hidden until PlayColorStoneAnimation flashes it.
            SetActive(GetTrans("fx_kuangdong_shuzi"),false);

            m_mineBomb = GetTrans(GetTrans(m_fxRoot, "miner"), "fx_feifeizhadan_bomb");
            m_mineBombFX = GetTrans(GetTrans(m_fxRoot, "miner"), "monster_fatbomb_FX");
            m_baoJiFX = GetTrans("tips_root");
            var miner = GetTrans("miner");

            // Bomb and bomb effect are moved to the miner node's layer, the same layer the loaded
            // miner model receives.
            NGUITools.SetLayer(m_mineBomb.gameObject, miner.gameObject.layer);
            NGUITools.SetLayer(m_mineBombFX.gameObject, miner.gameObject.layer);
            m_mineBombAni = m_mineBomb.GetComponent<Animator>();
            LoadMinerModel();
            SetActive(m_mineBomb,false);
			SetActive(m_mineBombFX, false);
            SetActive(m_baoJiFX,false);
        }

        yield return new WaitForEndOfFrame();
        m_loadWindowFinish = true;
        if (m_needRefresh)
        {
            // Only the latest deferred call is replayed, since each early call overwrote the
            // stored arguments.
            RefreshMineWindow(m_tempGuildLevel, m_tempData);
            m_needRefresh = false;
        }
    }
	/// <summary>
	/// Instantiates the miner prefab under the "miner" node, applies the fixed scale and rotation,
	/// centers it, copies the parent's layer and keeps its Animator for the animation methods.
	/// </summary>
	private void LoadMinerModel()//加载挖矿人模型
    {
        var newMiner = Instantiate(ResourceMgr.InitAsset(RessType.RT_MonsterPrefab, "monster_fatbomb", RessStorgeType.RST_Never)) as GameObject;
        var parent = GetTrans("miner");
        newMiner.transform.parent = parent;
        newMiner.transform.localScale = m_minerScale;
        newMiner.transform.localRotation = Quaternion.Euler(m_minerRotate);
        newMiner.transform.localPosition = Vector3.zero;
        m_miner = newMiner.transform;
        NGUITools.SetLayer(newMiner, parent.gameObject.layer);
        m_minerAnimator = m_miner.GetComponent<Animator>();
    }
    #endregion

    #region public method

    /// <summary>
    /// Static, so shared by all instances; each dig increments it, and a dig's timeout only unlocks
    /// if no newer dig has started since.
    /// </summary>
    private static int m_digTime = 0;

    /// <summary>
    /// Last shown contribution; a changed value plays the stone tween, so since this starts at 0
    /// the first nonzero refresh also plays it.
    /// </summary>
    private int stoneNum = 0;
    /// <summary>
    /// Reads the guild row for guildLevel and fills level, base reward, contribution, remaining
    /// digs, mine items, member counter, remaining god mine digs and the VIP gate on item4's
    /// button. Example: minelimit 5 and used_times 2 show "3/5" after the text and color tags.
    /// </summary>
    public void RefreshMineWindow(int guildLevel, tortador.SCGuildMineDataRsp data)
    {
        // Before loading finishes the label fields are still unset, so the arguments are stored
        // for SetTransActive to replay.
        if (!m_loadWindowFinish)
        {
            m_needRefresh = true;
            m_tempGuildLevel = guildLevel;
            m_tempData = data;
            return;
        }
        var resGuildCenter = m_ressys.GetEntry<zenrelin.ResGuildList>(guildLevel) as zenrelin.ResGuild;
        SetLabel(m_level, guildLevel);
        SetLabel(m_baseReward, resGuildCenter.minelv);
        if (stoneNum != data.colorfulStone)
        {
            PlayColorStoneAnimation();
        }
        stoneNum = data.colorfulStone;
        SetLabel(m_colorStoneNum, stoneNum + "/" + resGuildCenter.minereq);
        SetLabel(m_digTimes,
            "[ffe1ad]" +
            TextData.GetText(EnumText.ET_Guild456) + "[05d300]" +
            (resGuildCenter.minelimit - data.used_times) + "/" +
            resGuildCenter.minelimit);

        RefreshMineItemView(resGuildCenter);
        SetLimitLabel();

        // Remaining god mine digs are a configured limit minus the god_mine count from the guild
        // mine info.
        SetLabel(m_godMineDigTimes, TextData.GetText(160101) + ((int)ConstantsData.GetValue(220038) - GuildSys.Instance.getGuildMineInfo().god_mine));
		var item4 = GetTrans(GetTrans("option"), "item4");
        SetLabel(GetTrans(GetTrans(item4, "drop"),"label"),TextData.GetText(100476));
        SetLabel(GetTrans(GetTrans(item4, "drop_sp"), "label"),TextData.GetText(100477));
        var okBtn = GetTrans(item4, "ok_btn");
        // Below the configured VIP level, item4's button shows a tip naming the required level
        // instead of the vipGood marker.
        int needVipLevel = (int)ConstantsData.GetValue(220037);
        if (VipSys.Instance.GetVipLv() < needVipLevel)
        {
            SetActive(GetTrans(okBtn, "vipLessTips"), true);
            SetActive(GetTrans(okBtn, "vipGood"), false);
            SetLabel(GetTrans(okBtn, "vipLessTips"), TextData.GetText(100483, needVipLevel.ToString()));
        }
        else
        {
            SetActive(GetTrans(okBtn, "vipLessTips"), false);
			SetActive(GetTrans(okBtn, "vipGood"), true);
        }
    }

    /// <summary>
    /// For each mine item, sets its price and regular drop icons from the index-matched entries;
    /// drop_sp is filled only when sid is non-empty, otherwise it is left as it was.
    /// </summary>
    private void RefreshMineItemView(zenrelin.ResGuild mineData)
    {
        for (int i = 0; i < m_mineItems.Count; i++)
        {
            Transform item = m_mineItems[i];
            Transform drop = GetTrans(item, "drop");
            Transform jewelValue = GetTrans(GetTrans(item, "ok_btn"), "value");//钻石
            SetLabel(jewelValue, mineData.mineprice[i]);

            zenrelin.ResGuildMineShowList dropShowIDs = mineData.mineshow[i];
            SetShowAwardList(drop, dropShowIDs.id);

            if (dropShowIDs.sid.Count > 0)
            {
                SetShowAwardList(GetTrans(item, "drop_sp"), dropShowIDs.sid);
            }
        }
    }

    /// <summary>
    /// Fills slots reward0 to reward3 centered on zero with x = -(count-1)*width/2 + width*i; with
    /// 3 ids and width 52 this gives -52, 0 and 52, and slot 3 is hidden. Ids past the fourth are
    /// not shown.
    /// </summary>
    private void SetShowAwardList(Transform item, List<int> ids)
    {
        if (NullUtil.IsNull(item))
        {
            return;
        }



        for (var i = 0; i < 4; i++)
        {
            var rewardTrans = GetTrans(item, "reward" + i);
            if (i >= ids.Count)
            {
                SetActive(rewardTrans, false);
            }
            else
            {
                Vector3 loc = Vector3.zero;
                // Keeps the slot's prefab y and recomputes only x.
                loc.y = rewardTrans.localPosition.y;
                loc.x = -(ids.Count - 1) * m_rewardIconWidth / 2 + m_rewardIconWidth * i;
                rewardTrans.localPosition = loc;
                SetActive(rewardTrans, true);

                var icon = GetTrans(rewardTrans, "icon");
                var level = GetTrans(rewardTrans, "level");
                var num = GetTrans(rewardTrans, "num");

                var res = m_ressys.GetEntry<zenrelin.ResItemsList>(ids[i]) as zenrelin.ResItem;
                LoadIcon(icon, res.icon);
                SetQulity(level, res.quality);
                SetActive(num, false);
                if (res.ID >= 99900 && res.ID <= 99903)
                {
                    res.type = 15; //DATA_TYPE_SHARESTONE
                    CheckGemIsCanShow(rewardTrans, res, true);
                }
                InitToolShowItem(rewardTrans, res);
            }
        }
    }

    #endregion

    #region response click event
    /// <summary>
    /// Clicks are dropped during a dig, and the ok button also while the bomb effect is visible, so
    /// a new request cannot start mid-animation.
    /// </summary>
    protected override void HandleWidgetClick( GameObject gb )
	{
        if (m_isDig)
        {
            return;
        }

        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
		switch( gb.name )
		{
            case "ok_btn":
                if (m_mineBombFX.gameObject.activeSelf)
                {
                    return;
                }
                OnMineClicked(gb);
			break;
		}

	}

    /// <summary>
    /// The mine number is the last character of the button's parent name, e.g. "item3" gives 3; a
    /// non-digit suffix or no handler leaves the click without effect.
    /// </summary>
    private void OnMineClicked(GameObject go)//点击矿
    {
        var goName = go.transform.parent.name;
        var subName = goName.Substring(goName.Length - 1);
        int id = 0;

        if (int.TryParse(subName, out id))
        {
            if (!NullUtil.IsNull((object)m_onMineClicked))
            {
                m_isDig = true;
                m_digTime++;
                m_onMineClicked.Invoke(id,ResetDig);
                // Copy captured by the timer: it resets only if m_digTime still equals it, so an
                // older dig's timer cannot unlock a newer dig.
                var digTime = m_digTime; 
                // If the owner never calls ResetDig, this timer unlocks clicks after the 30 passed
                // to TimerSys.
                TimerSys.Instance.AddTimerEventByLeftTime(delegate()
                {
                    if (digTime == m_digTime)
                    {
                        ResetDig();
                    }
                }, 30);
            }
        }
    }

    private void ResetDig()
    {
        m_isDig = false;
    }

    /// <summary>
    /// Type 0 returns the miner to idle and unlocks clicks; types 1 to 4 turn the miner toward that
    /// mine, move the bomb effect to its x and play the attack with bomb clip bomb_k plus the type.
    /// Example: type 2 uses y angle -165 and x -350.
    /// </summary>
    public void PlayMinerAnimation(int type)//刨矿
    {
        if (!NullUtil.IsNull(m_minerAnimator))
        {
            m_miner.transform.localRotation = Quaternion.Euler(9, m_minerRotateY[type], m_miner.transform.localRotation.z);
            if (type == 0)
            {
                m_minerAnimator.Play("idle", 0, 0);
                m_isDig = false;
            }
            else if (type == 1)
            {
                m_mineBombFX.localPosition = new Vector3(-590, -307, 0);
                PlayAttack();
                m_mineBombAni.Play("bomb_k1", 0, 0);
            }
            else if (type == 2)
            {
                m_mineBombFX.localPosition = new Vector3(-350, -307, 0);
                PlayAttack();
                m_mineBombAni.Play("bomb_k2", 0, 0);
            }
            else if (type == 3)
            { 
                m_mineBombFX.localPosition = new Vector3(-115, -307, 0);
                PlayAttack();
                m_mineBombAni.Play("bomb_k3", 0, 0);
            }
            else if (type == 4)
            {
                m_mineBombFX.localPosition = new Vector3(130, -307, 0);
                PlayAttack();
                m_mineBombAni.Play("bomb_k4", 0, 0);
            }
        }
    }

    /// <summary>
    /// Restarts the attack clip, locks clicks and shows the bomb objects, which a coroutine hides
    /// three seconds later.
    /// </summary>
    private void PlayAttack()
    {
        m_minerAnimator.Play("attack01", 0, 0);
        m_isDig = true;
        SetActive(m_mineBomb, true);
        SetActive(m_mineBombFX, true);
        StartCoroutine(DisableAniFxObj());
    }

    private IEnumerator DisableAniFxObj()
    {
        yield return new WaitForSeconds(3f);
        SetActive(m_mineBomb, false);
        SetActive(m_mineBombFX, false);
    }

    /// <summary>
    /// Plays the tweens under the contribution label; the flash coroutine starts only while the
    /// window is active, because Unity cannot start coroutines on an inactive object.
    /// </summary>
    public void PlayColorStoneAnimation()
    {
        PlayTweensInChildren(m_colorStoneNum, true);
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(DisableAniFlashObj());
        }
    }

    /// <summary>
    /// Shows the flash object after half a second and hides it one second later.
    /// </summary>
    private IEnumerator DisableAniFlashObj()
    {
        yield return new WaitForSeconds(0.5f);
        SetActive(GetTrans("fx_kuangdong_shuzi"), true);
        yield return new WaitForSeconds(1f);
        SetActive(GetTrans("fx_kuangdong_shuzi"), false);
    }

    protected override void Update()
    {
        base.Update();
        UpdateAnimate();
    }

    /// <summary>
    /// Polled every frame; once the attack state reaches normalizedTime 1 it notifies the owner and
    /// unlocks clicks. Because OnPlayEffectEnd nulls m_onMinerAnimEnd, the second check stops
    /// repeated notifications while the state stays at its end.
    /// </summary>
    protected void UpdateAnimate()
    {
        if (NullUtil.IsNull(m_minerAnimator))
        {
            return;
        }

        if (NullUtil.IsNull((object)m_onMinerAnimEnd))
        {
            return;
        }

        var curState = m_minerAnimator.GetCurrentAnimatorStateInfo(0);
        if (curState.IsName("attack01"))
        {
            if (curState.normalizedTime >= 1)
            {
                PlayEffect();
                m_isDig = false;
            }
        }

    }

    private void PlayEffect()
    {
        OnPlayEffectEnd();
    }

    /// <summary>
    /// Shows or hides the crit tip; when shown, its label gets minecritnum from the row for the
    /// guild's current level.
    /// </summary>
    public void IsPlayBaojiFX(bool isPlay)
    {
        SetActive(m_baoJiFX,isPlay);
        if (isPlay)
        {
            int level = GuildSys.Instance.m_data.m_guildInfo.level;
            var resGuildCenter = m_ressys.GetEntry<zenrelin.ResGuildList>(level) as zenrelin.ResGuild;
            var label = GetTrans(m_baoJiFX, "label");
            SetLabel(label, TextData.GetText(103007, resGuildCenter.minecritnum.ToString()));
        }

    }

    /// <summary>
    /// Sets the guild refresh flag before notifying, then clears the callback so it fires once per
    /// assignment.
    /// </summary>
    private void OnPlayEffectEnd()
    {
        GuildSys.Instance.isRefresh = true;
        m_onMinerAnimEnd();
        m_onMinerAnimEnd = null;
    }

    /// <summary>
    /// After this, mine clicks do nothing and UpdateAnimate stops checking the attack state.
    /// </summary>
    public void ClearDelegate()
    {
        m_onMineClicked = null;
        m_onMinerAnimEnd = null;
    }
    #endregion




    #region
    /// <summary>
    /// Arguments of the latest RefreshMineWindow call made before loading finished.
    /// </summary>
    private int m_tempGuildLevel;
    private tortador.SCGuildMineDataRsp m_tempData;
    #endregion
    
}
