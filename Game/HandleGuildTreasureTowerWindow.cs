/*
 * Drives a guild dice board of 14 slots spread over floors, plus four floor reward boxes, with a
 * dice model drawn by its own camera. RefreshView fills the board from a server snapshot, and
 * StartRoll then walks the selection frame one slot per coroutine step. The walk is tracked in
 * m_curStep and m_leftStep, wraps from slot 13 to slot 0 and raises m_curFloor. Clicks, box
 * presses and the end of a walk go out through public delegates that the owner assigns, so game
 * logic stays outside this window. Clicks are ignored while steps remain, and a countdown shows an
 * idle effect after ten quiet seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using zenrelin;
using tortador;
public class HandleGuildTreasureTowerWindow : TopBarRoot 
{
	#region MemberVariable
	public System.Action m_onRollClicked;
	public System.Action m_onBuyClicked;
	public System.Action<int> m_onBoxClicked;
	public System.Action<int,bool> m_onBoxPressed;
	/// <summary>
	/// Raised once the walk has used up its steps, after a final wait of one step interval; it also
	/// resets the idle countdown.
	/// </summary>
	public System.Action m_onMoveEnd;
	/// <summary>
	/// Called while crossing to a new floor, but only while that floor is 4 or lower; the owner is
	/// expected to refresh the slot amounts then.
	/// </summary>
	public System.Action  refreshNum;

	//UI控件
	Transform m_weekLevel; //每周期数
	Transform m_lucky; //幸运值
	Transform m_curAward; //当前奖励
	Transform m_curAwardIco; //当前奖励图标
	Transform m_nextAward; //下一个奖励
	Transform m_nextAwardIco; //下一个奖励图标
	Transform m_floorLabel; //楼层标签
	Transform m_noteLabel; //点数标签
	Transform m_timesLabel; //次数标签
	Transform m_limitLabel;//每日收益限制标签

	Transform m_floorrewardtips; //楼层奖励预览框
	Camera m_floorrewardCamera; //使奖励框动态适应骰子相机
	Transform m_dice; // 骰子
	Camera m_diceCamera; // 骰子
	Transform m_checkBox; // 全自动复选框
	Transform m_checkIco; // 全自动复选IOC，若为setOn,则自动播放骰子动画
	/// <summary>
	/// Holds the stored auto-play choice; only "setOn" and "setOff" have any effect.
	/// </summary>
	private string isPlayAni;
	/// <summary>
	/// When true, StartRoll plays the jump clips and starts walking at once, with no wait between
	/// steps.
	/// </summary>
	public    bool isJump = false;//是否播放走动动画
	/// <summary>
	/// Set by the roll and buy clicks so that the next SetTimes plays the times-label tweens once.
	/// </summary>
	public    bool isScale = false;//是否播放缩放动画
	private  bool isFirst = true;//第一次进入藏宝阁界面，无动画

	private float m_stepInterval = 0.3f; //每步走动的间隔
	private int m_curFloor = 1; //当前楼号

	List<Transform> m_items;
	List<Transform> m_boxes; // 宝箱列表
	ResourceSys m_ressys;
	/// <summary>
	/// Index of the selected slot, 0 to 13; slot 0 is the start slot and carries no reward.
	/// </summary>
	int m_curStep; //当前位置
	/// <summary>
	/// Steps still to walk; while above zero, HandleWidgetClick drops every click.
	/// </summary>
	int m_leftStep; //剩余步数
	bool m_isStartTimer = true;
	/// <summary>
	/// Seconds left until the idle effect shows; it counts down in UpdatePerSecond and is reset to
	/// 10 by clicks and by the end of a walk.
	/// </summary>
	private float m_timeValue = 10;
	private bool m_isPlayPlaneFX = false;
	#endregion

	#region Override
	override public void InitWindow(bool open = true, int state = 0)
	{
		// The camera is set up before the base window opens, because SetDiceLayer later reads
		// m_cameraStruct.m_depth.
		InitCamera(open);
		base.InitWindow(open,state);
		
		if (open)
		{
			InitTopBar();
			SetDiceLayer();
		}
		else
		{
			// On close, the pack system's delayed-refresh flag is cleared.
			PackSys sys = PackSys.CreateInstance();
			sys.m_isNeedDelayRefresh = false;
		}
	}

	/// <summary>
	/// Gives the dice model and the floor text effect a free UI layer of their own. The dice camera
	/// and light cull every layer but that one, and the camera sits one depth above the window
	/// camera, so the dice draws over the UI.
	/// </summary>
	private  void SetDiceLayer()
	{
		Transform goModel = GetTrans("model(put here)");
		Transform goZiZiVFX = GetTrans("fx_ui_cangbaoge_ziti");
		// The floor text effect starts hidden; YieldStep shows it for 1.5 seconds when a floor
		// changes.
		SetActive(goZiZiVFX, false);
		int uiLayer = TortaDorWindowMgr.Instance.getUnusedLayer((int)EnumUILayer.UILayerPlayer, m_currentTrans);
		NGUITools.SetLayer(goModel.gameObject, uiLayer);
		NGUITools.SetLayer(goZiZiVFX.gameObject, uiLayer);

		Transform goCam = GetTrans("saiziCam");
		Transform goLight = GetTrans("saiziLight");

		m_diceCamera = goCam.GetComponent<Camera>();
		Light light = goLight.GetComponent<Light>();
		m_diceCamera.cullingMask = 1 << uiLayer;
		light.cullingMask = 1 << uiLayer;

		int depth=m_cameraStruct.m_depth;
		TortaDorTools.SetCameraDepth(m_diceCamera, depth+1);
	}
	/* 
	 * 调整侧面的位置
	 * 
	 */

	private void SetSidePosition()
	{
		// Moves the tip panel to the left screen edge and the reward panel to the right edge.
		// Positions are turned into UI-root local space, the x value is replaced with half the
		// screen width, and the result is turned back into world space.
		int screenWidth = TortaDorWindowMgr.Instance.GetScreenWidth();

		Transform goTips = GetTrans("tip");
		//提示框适应
		Transform goTipsBg = GetTrans(GetTrans("bg_tips"), "bg0");
		UIWidget tipsWidget = goTipsBg.GetComponent<UIWidget>();

		Vector3 oldTipsLocPos = TortaDorWindowMgr.Instance.m_uiRootTrans.InverseTransformPoint(goTips.position);
		Vector3 newTipsPos = new Vector3(-(screenWidth / 2), oldTipsLocPos.y, oldTipsLocPos.z);
		goTips.position = TortaDorWindowMgr.Instance.m_uiRootTrans.TransformPoint(newTipsPos);

		Transform goReward = GetTrans("totalreward");
		Transform goRewardBg = GetTrans(GetTrans("bg_totalreward"), "bg0");
		UIWidget rewardWidget = goRewardBg.GetComponent<UIWidget>();
		Vector3 oldtotalrewardPos = TortaDorWindowMgr.Instance.m_uiRootTrans.InverseTransformPoint(goReward.position);
		Vector3 newRewardPos = new Vector3(screenWidth / 2, oldTipsLocPos.y, oldTipsLocPos.z);
		goReward.position = TortaDorWindowMgr.Instance.m_uiRootTrans.TransformPoint(newRewardPos);
	}
	
	protected override void CreateWindow()
	{
		base.CreateWindow();
		SetUIElement();
		InitResourceSys();
		// The handler is guarded on m_limitLabel, because the event can arrive before SetUIElement
		// has found the widget.
		EventSys.Instance.AddHander(EEventType.Guild_CanGainExpMemberChanged, (type, o1, o2) =>{
			if (m_limitLabel != null) {
				SetLimitLabel();
			}
		});
	}

	private void SetLimitLabel() {
		Transform desc1=GetTrans(GetTrans("limit"),"label1");
		SetLabel(desc1,TextData.GetText(100480));
		Transform desc2=GetTrans(GetTrans("limit"),"label3");
		SetLabel(desc2,TextData.GetText(100481));
		// Shows the count of members who can still gain experience from this activity against the
		// guild's member cap, as "count/max".
		SetLabel(m_limitLabel, GuildSys.Instance.GetCanGainExpMemberNum(GuildActivity.TreasureTower) + "/" + GuildSys.Instance.GetMaxGuildMemberNum());
	}
	
	private void SetUIElement()
	{
		Transform goTip = GetTrans(GetTrans("tip"),"label");
		m_weekLevel = GetTrans(GetTrans(goTip, "level"), "value");
		m_lucky = GetTrans(GetTrans(goTip, "luck"), "value");
		m_curAward = GetTrans(GetTrans(goTip, "reward"), "value");
		m_curAwardIco = GetTrans(GetTrans(goTip, "reward"), "ico");
		m_nextAward = GetTrans(GetTrans(goTip, "reward1"), "value");
		m_nextAwardIco = GetTrans(GetTrans(goTip, "reward1"), "ico");
	
		Transform goMain = GetTrans(GetTrans("animation_ui_root1"), "main");
		Transform goLeft = GetTrans(goMain, "title1");
		m_floorLabel = GetTrans(goLeft, "Floorlabel");
		m_noteLabel = GetTrans(goLeft, "notelabel");
		m_timesLabel = GetTrans(GetTrans(GetTrans(goMain, "play_btn"), "times"), "timeslabel");

		m_floorrewardtips = GetTrans("floorrewardtips");
		Transform goCam = GetTrans(m_floorrewardtips, "UICamera");
		m_floorrewardCamera = goCam.GetComponent<Camera>();

		SetLabel(GetTrans("label_note"),TextData.GetText(EnumText.ET_Guild468));
		Transform goLimit = GetTrans("limit");
		m_limitLabel = GetTrans(goLimit,"label2");
		SetActive(goLimit,true);
		SetActive(m_floorrewardtips, false);
		m_checkBox = GetTrans("checkbox");

		// The auto-play checkbox appears only when the account level reaches the configured
		// threshold; below it, auto-play is forced off whatever is stored.
		int pLevel = (int) CAccMgr.Instance.Level;
		int tLevel = (int) ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeJump);
		if (pLevel >= tLevel) 
		{
			SetActive(m_checkBox, true);
			m_checkIco = GetTrans(m_checkBox, "checkico");

			// PlayerPrefs.GetString returns an empty string when the key was never saved, and that
			// case is treated as "setOff".
			string key = PlayerPrefs.GetString("key_trCheck");
			if (key == "") { isPlayAni = "setOff"; isJump = false; } else { isPlayAni = key; }
			if (isPlayAni == "setOn") { SetActive(m_checkIco, true); isJump = true; }
			else if (isPlayAni == "setOff") { SetActive(m_checkIco, false); isJump = false; }
		}
		else { SetActive(m_checkBox, false); isJump = false; }


		m_dice = GetTrans("saizi");
		m_items = new List<Transform>();
		Transform frame = GetTrans(goMain, "slot_items");
		// Looks up slots "item0" to "item13"; their index in m_items is the board position used by
		// m_curStep.
		for (int i = 0; i < 14; i++)
		{
			Transform item = GetTrans(frame, "item" + i);
			m_items.Add(item);
		}
		m_boxes = new List<Transform>();
		Transform boxContent = GetTrans(GetTrans(GetTrans("animation_ui_root1"), "totalreward"), "content");
		// Boxes "floor1" to "floor4" go to indexes 0 to 3, so every box method converts a 1-based
		// floor with floor - 1.
		for (int i = 1; i<5;i++)
		{
			Transform box = GetTrans(boxContent, "floor"+i);
			m_boxes.Add(box);
		}
	}
	
	void InitResourceSys()
	{
		m_ressys = GameRoot.GetGameSystem<ResourceSys>();
	}
	
	/*
	 * 刷新所有显示
	 * 
	 */ 
	public void RefreshView(SCGuildDiceDataRsp data)
	{
		// Rebuilds every board widget from the server snapshot. The arrays diceGridInfos and
		// diceGridRewardStatus need 14 entries and rewardStatus needs 4.
		m_curStep = data.currGrid;

		for (int i = 0; i < 14; i++)
		{
			Transform elem = m_items[i];
			// Slot 0 has no icon, amount or check mark; only its selection frame is updated below.
			if (i != 0)
			{
				Transform ioc = GetTrans(elem, "ico");
				Transform frame = GetTrans(elem, "quality");
				Transform label = GetTrans(elem, "value");

				int eid = data.diceGridInfos[i];
				ResCangbaoge ioc_res = m_ressys.GetEntry<ResCangbaogeList>(eid) as ResCangbaoge;
				ResItem res = m_ressys.GetEntry<ResItemsList>(ioc_res.reward[0].id) as ResItem;
				LoadIcon(ioc, res.icon);
				SetQulity(frame, res.quality);
				SetCheckIcon(i,data.diceGridRewardStatus[i] == 0 ? false : true);

				// The shown amount is the base reward count times the multiplier for the current
				// floor, cut down to an integer. Floors above 4 use the floor-4 multiplier. For
				// example, a count of 5 with a multiplier of 1.5 shows x7.
				float floorMultiple = -1;
				int number = -1;
				// m_curFloor is taken from the server here, so the value YieldStep raised locally
				// is replaced on each refresh.
				m_curFloor = data.layer;
				switch (m_curFloor)
				{
					case 1:
						floorMultiple = ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor1);
						number = (int)(ioc_res.reward[0].num * floorMultiple);
						break;
					case 2:
						floorMultiple = ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor2);
						number = (int)(ioc_res.reward[0].num * floorMultiple);
						break;
					case 3:
						floorMultiple = ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor3);
						number = (int)(ioc_res.reward[0].num * floorMultiple);
						break;
					case 4:
						floorMultiple = ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor4);
						number = (int)(ioc_res.reward[0].num * floorMultiple);
						break;
					default:
						floorMultiple = ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor4);
						number = (int)(ioc_res.reward[0].num * floorMultiple);
						break;			
				}

				SetLabel(label, TortaDorTools.AssembleStr("x", number));

				string itemName = "item" + i;
				if (i > 0) 
				{
					Transform goIco = GetTrans(GetTrans(itemName), "ico");
					InitToolShowItem(goIco, res); 
				}
			}

			Transform select = GetTrans(elem, "selectframe");
			SetActive(select, i == m_curStep);
		}

		for (int i = 0; i < 4;  i++)
		{
			int state = data.rewardStatus[i];
			RefreshBox(i + 1, state); // 刷新宝箱状态

		}


		//第一次显示动画
		if (isFirst == true) 
		{
			Animator ani = m_dice.GetComponent<Animator>();
			if (!NullUtil.IsNull(ani))
			{
				ani.Play("dingge", 0, 0f);     
				isFirst = false;

			}
		}
		SetLimitLabel();
		SetLabel(m_weekLevel, data.level);
		// The next level's reward is looked up at level + 1, capped at the entry count of the
		// level table. The next-award widgets are hidden only when that lookup returns null.
		int nextIndex = data.level + 1;
		Dictionary<object, ProtoBuf.IExtensible> ress = m_ressys.GetTable<ResCangbaogeLevelList>();
		if (nextIndex > ress.Count) nextIndex = ress.Count;
		ResCangbaogeLevel sstlres = m_ressys.GetEntry<ResCangbaogeLevelList>(data.level) as ResCangbaogeLevel;
		ResItem current = m_ressys.GetEntry<ResItemsList>(sstlres.reward[0].id) as ResItem;
		SetLabel(m_lucky, data.fate + "/" + sstlres.fate);
		SetLabel(m_curAward, sstlres.reward[0].num);
		LoadIcon(m_curAwardIco, current.icon);

		sstlres = m_ressys.GetEntry<ResCangbaogeLevelList>(nextIndex) as ResCangbaogeLevel;
		if (NullUtil.IsNull(sstlres)) { SetActive(m_nextAward, false); SetActive(m_nextAwardIco, false); }
		else 
		{ 
			SetActive(m_nextAward, true); SetActive(m_nextAwardIco, true); 
		    ResItem next = m_ressys.GetEntry<ResItemsList>(sstlres.reward[0].id) as ResItem;
		    SetLabel(m_nextAward, sstlres.reward[0].num);
		    LoadIcon(m_nextAwardIco, next.icon);
		}

        // The floor number shown is capped at 4, so floors beyond 4 still read as the fourth
        // floor.
        string floorstrnew = TextData.GetText(600015) + TortaDorTools.GetChineseNumeric(m_curFloor > 4 ? 4 : m_curFloor) + TextData.GetText(600016); // 进度在将军府浅层，浅层第一层寻宝
        // English builds the label in a different word order and hides the two extra floor labels;
        // the region checks below hide them too.
        if (MultilingualSys.Instance.GetLang() == LangEnum.EN)
        {
            floorstrnew = TextData.GetText(400032) + TextData.GetText(400114) + TortaDorTools.GetChineseNumeric(m_curFloor > 4 ? 4 : m_curFloor);
            if (!string.IsNullOrEmpty(floorstrnew))
            {
                SetActive(GetTrans("Floorlabel1"), false);
                SetActive(GetTrans("Floorlabel2"), false);
            }
        }
        //港台享受正常中文显示
        if (LocalSys.Instance.IsSMT() || LocalSys.Instance.IsOverSea() || LocalSys.Instance.IsHuaWeiOverSea())
        {
            SetActive(GetTrans("Floorlabel1"), false);
            SetActive(GetTrans("Floorlabel2"), false);
        }
        SetLabel(m_floorLabel, floorstrnew);

		// The remaining-steps label is reset to 0, because no walk is running after a refresh.
		SetLabel(m_noteLabel, TextData.GetText(EnumText.ET_Guild_handletower1,"0")); // 剩余步数0
		SetTimes(data.surplus_times);
	}
	
	/*
	 * 开始前进， 传入前进的步数
	 * 
	 */
	public void StartRoll(int steps)
	{
		m_leftStep = steps;	
		Animator ani = m_dice.GetComponent<Animator>();

		if (!NullUtil.IsNull(ani)) 
		{
			if (isJump == true) 
			{
				if (steps == 1)      
				{ 
					ani.Play("dongzuo_dingge01", 0, 0f);     
				}
				else if (steps == 2) 
				{ 
					ani.Play("dongzuo_dingge02", 0, 0f);     
				}
				else if (steps == 3) 
				{ 
					ani.Play("dongzuo_dingge03", 0, 0f);     
				}
				else if (steps == 4) 
				{ 
					ani.Play("dongzuo_dingge04", 0, 0f);     
				}
				else if (steps == 5) 
				{ 
					ani.Play("dongzuo_dingge05", 0, 0f);     
				}
				else if (steps == 6) 
				{ 
					ani.Play("dongzuo_dingge06", 0, 0f);     
				}
			}
			else
			{ 
				if (steps == 1)      
				{ 
					ani.Play("dongzuo2", 0, 0f);     
				}
				else if (steps == 2) 
				{ 
					ani.Play("dongzuo1", 0, 0f);     
				}
				else if (steps == 3) 
				{ 
					ani.Play("dongzuo5", 0, 0f);     
				}
				else if (steps == 4) 
				{ 
					ani.Play("dongzuo3", 0, 0f);     
				}
				else if (steps == 5) 
				{ 
					ani.Play("dongzuo6", 0, 0f);     
				}
				else if (steps == 6) 
				{ 
					ani.Play("dongzuo4", 0, 0f);     
				}
			}
		}
		if (isJump == true) 
		{
			DelayMove ();
		}
		else
		{
			// Without auto-play, the walk waits 2 seconds for the dice shrink animation before it
			// starts.
			Invoke("DelayMove", 2f); // 骰子缩小的时间
		}
	}

	void DelayMove()
	{
		StartCoroutine(YieldStep());
	}
	
	/// <summary>
	/// Moves one slot per call and then starts itself again as a new coroutine until m_leftStep
	/// reaches 0. For example, from slot 11 with 3 steps, the walk goes to 12, then 13, then wraps
	/// to 0 on the next floor. When no steps remain, it waits one interval, raises m_onMoveEnd and
	/// turns the selection pulse back on.
	/// </summary>
	IEnumerator YieldStep()
	{
		if (m_leftStep<=0)
		{
			yield return new WaitForSeconds(m_stepInterval);
			if (!NullUtil.IsNull(m_onMoveEnd)) 
			{
				m_onMoveEnd();
				m_timeValue = 10f;
			}
			for (int i = 0; i < 14; i++)
			{
				Transform elem = m_items[i];
				Transform select = GetTrans(elem, "selectframe");
				// The TweenAlpha pulse is disabled on every frame while moving and enabled on
				// every frame only when the walk ends.
				TweenAlpha ta = select.GetComponent<TweenAlpha>();
				ta.enabled = true;
			}
			yield break;
		}
		
		// With auto-play, steps follow each other without delay, since the jump clip already sets
		// the pace.
		if (!isJump) 
		{
			yield return new WaitForSeconds(m_stepInterval);
		}
		
		// The label shows the steps left after this move, so it reads one less than m_leftStep
		// before the decrement below.
		SetLabel(m_noteLabel, TextData.GetText((EnumText) EnumText.ET_Guild_handletower1, new string[] {(m_leftStep - 1).ToString() })); // 剩余步数1
		
		// Moving on from slot 13 wraps the walk to slot 0 and raises the floor by one; this wrap
		// step still counts as a step.
		if (m_curStep == 13)//历程最后一步
		{
			SoundManager.instance.PlaySounds(EnumUISounds.UI_xiayiceng, null);
			m_curStep = 0;
			
			Transform selectFrame = GetTrans(GetTrans("item13"), "selectframe");
			SetActive(selectFrame, false);
			
			// 下一层，刷新UI
			m_curFloor++;
			Transform goCbg = GetTrans("slot_items");
			Transform goZiZiVFX = GetTrans("fx_ui_cangbaoge_ziti");
			// Floor effects and slot updates run only when refreshNum is set. The text effect
			// plays up to floor 5, the amount pulse and refreshNum run up to floor 4, and check
			// marks are cleared for every floor.
			if (!NullUtil.IsNull (refreshNum)) {	
				if (m_curFloor <= 5) 
				{
					SetActive(goZiZiVFX, true);
					yield return new WaitForSeconds(1.5f);
					SetActive(goZiZiVFX, false);
				}

				for (int i = 1; i < 14; ++i)
				{
					if (m_curFloor <= 4) {
						string nameSlot = "item" + i;
						Transform lastTrans = GetTrans(GetTrans(goCbg, nameSlot), "value");
						// Each amount grows to 1.5 times its size over 0.3 seconds, then shrinks
						// back after a 0.8 second delay.
						iTween.ScaleTo(lastTrans.gameObject, iTween.Hash("x", 1.5f, "y", 1.5f, "time", 0.3f));
						iTween.ScaleTo(lastTrans.gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "delay", 0.8f));
					}
					SetCheckIcon(i,false);
				}
				if (m_curFloor <= 4)
				{
					yield return new WaitForSeconds(0.6f);
					//第二次显示动画
					refreshNum();
				}
			}
			string floorstrnew = TextData.GetText(600015) + TortaDorTools.GetChineseNumeric(m_curFloor > 4 ? 4 : m_curFloor) + TextData.GetText(600016); // 进度在将军府浅层，浅层第一层寻宝
            if (MultilingualSys.Instance.GetLang() == LangEnum.EN)
            {
                floorstrnew = TextData.GetText(400032) + TextData.GetText(400114) + TortaDorTools.GetChineseNumeric(m_curFloor > 4 ? 4 : m_curFloor);
            }
            SetLabel(m_floorLabel, floorstrnew);
		}
		else 
		{
			m_curStep++;
		}

		m_leftStep--;

		for (int i = 0; i < 14; i++)
		{
			Transform elem = m_items[i];
			Transform select = GetTrans(elem, "selectframe");
			SetActive(select, i == m_curStep);
			TweenAlpha ta = select.GetComponent<TweenAlpha>();
			ta.enabled = false;
		}

		SoundManager.instance.PlaySounds(EnumUISounds.UI_cangbaoge_xuanze, null);
		StartCoroutine(YieldStep());
	}

	/// <summary>
	/// Recomputes only the slot amounts, using the locally raised m_curFloor instead of the
	/// snapshot's floor; it is meant for the refreshNum callback during a floor change.
	/// </summary>
	public void RefreshNumberDisplay(SCGuildDiceDataRsp data)
	{
		for (int i = 0; i < 14; i++)
		{
			Transform elem = m_items[i];
			if (i != 0)
			{
				Transform label = GetTrans(elem, "value");
				int eid = data.diceGridInfos[i];
				ResCangbaoge ioc_res = m_ressys.GetEntry<ResCangbaogeList>(eid) as ResCangbaoge;
				
				float floorMultiple = -1;
				int number = -1;
				switch (m_curFloor)
				{
					case 1:
						floorMultiple = ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor1);
						number = (int)(ioc_res.reward[0].num * floorMultiple);
						break;
					case 2:
						floorMultiple = ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor2);
						number = (int)(ioc_res.reward[0].num * floorMultiple);
						break;
					case 3:
						floorMultiple = ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor3);
						number = (int)(ioc_res.reward[0].num * floorMultiple);
						break;
					case 4:
						floorMultiple = ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor4);
						number = (int)(ioc_res.reward[0].num * floorMultiple);
						break;
					default:
						floorMultiple = ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor4);
						number = (int)(ioc_res.reward[0].num * floorMultiple);
						break;
				}

				SetLabel(label, TortaDorTools.AssembleStr("x", number));
			}
		}
	}

	/**
	 * 设置检查图标是否显示
	 */
	public void SetCheckIcon(int index, bool obtain = true)
	{
		// The index is a board position from 0 to 13; slot 0's check mark is never set by
		// RefreshView.
		Transform item = m_items[index];
		SetActive(GetTrans(item,"checkico"), obtain);
	}

	public void SetTimes(int times) 
	{
		// The times tweens play at most once per roll or buy click, because isScale is cleared
		// right after.
		if (isScale == true) 
		{
			PlayTweensInChildren(m_timesLabel, true);
			isScale = false;
		}
		SetLabel(m_timesLabel, times);
	}

	/*
	 * 显示奖励框
	 */ 
	public void ShowRewardTips(bool show=true,List<string> icos=null,List<int> qualities=null,List<string> texts=null)
	{
		if (show)
		{
			int layer=TortaDorWindowMgr.Instance.getUnusedLayer((int)EnumUILayer.UILayerPlayer,m_currentTrans);
			NGUITools.SetLayer(m_floorrewardtips.gameObject,layer);
			m_floorrewardCamera.cullingMask= 1 << layer;
			TortaDorTools.SetCameraDepth(m_floorrewardCamera, m_diceCamera.depth + 1);
		}
		else 
		{
			// On hide, the layer taken on show is handed back to the window manager before the
			// panel is turned off.
			int layer=m_floorrewardtips.gameObject.layer;
			TortaDorWindowMgr.Instance.RevertUnusedLayer(layer);
		}
		SetActive(m_floorrewardtips, show);

		if (show)
		{
			for (int i = 0; i < 4; i ++)
			{
				Transform item = GetTrans(m_floorrewardtips, "item" + (i + 1));
				Transform ico =GetTrans(item, "ico");
				Transform frame = GetTrans(item, "frame");
				Transform label = GetTrans(item, "label");

				LoadIcon(ico, icos[i]);
				SetQulity(frame, qualities[i]);
				SetLabel(label, texts[i]);
			}
		}
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		// Every click is ignored while a walk is running, and a handled click also resets the idle
		// countdown.
		if (m_leftStep > 0) return;  
        m_timeValue = 10;
        if (!CheckBtnCanClick(gb))
		{
			return;
		}
		
		base.HandleWidgetClick(gb);
		
		switch (gb.name)
		{
		// The dice background and the roll button both start a roll.
		case "bgsazi":
		case "rollBtn":
			OnRollClicked();
			break;
		case "buyBtn":
			OnBuyClicked();
			break;
		case "ico":
			OnIcoClicked(gb.transform);
			break;
		case "checkbox":
            OnSwitchAniClicked();
			break;
		}
	}
    /// <summary>
    /// The idle effect is active only on the tick where the countdown reaches zero, and hidden on
    /// every other tick. With no input, it shows for one second out of every ten.
    /// </summary>
    protected override void UpdatePerSecond()
	{
		base.UpdatePerSecond();
		Transform goPlaneVFX = GetTrans("fx_ui_changzhu_cangbaoge");
		m_timeValue -= 1;
		if (m_timeValue <= 0)
		{
			m_isPlayPlaneFX = true;
			SetActive(goPlaneVFX, m_isPlayPlaneFX);
			m_timeValue = 10;
		}
		else
		{
			m_isPlayPlaneFX = false;
			SetActive(goPlaneVFX, m_isPlayPlaneFX);
        }
	}

    /// <summary>
    /// Toggles auto-play and saves the choice in PlayerPrefs, so it is kept between sessions.
    /// </summary>
    private void OnSwitchAniClicked() {
        if (!GuildSys.Instance.canClick) return;
        if (isJump == false)
        {
            SetActive(m_checkIco, true);
            PlayerPrefs.SetString("key_trCheck", "setOn");
            isJump = true;
        }
        else
        {
            SetActive(m_checkIco, false);
            PlayerPrefs.SetString("key_trCheck", "setOff");
            isJump = false;
        }
    }
	/*
	 * 点击骰子
	 */
	void OnRollClicked()
	{
		if (m_leftStep == 0) 
        {
            // A tip appears only when no rolls are left and clicks are allowed; when clicks are
            // blocked, the next check returns without a word.
            if (GuildSys.Instance.m_data.m_diceData.surplus_times == 0 && GuildSys.Instance.canClick)
            {
                WindowRoot.ShowTips(TextData.GetText(EnumText.ET_Guild450));
                return;
			}
			if (!GuildSys.Instance.canClick) return;
			if (!NullUtil.IsNull(m_onRollClicked)) 
			{
				m_onRollClicked();
				// isScale is set only when a roll callback exists and was invoked.
				isScale = true; //播放缩放动画
			}
		}
	}

	/*
	 * 点击购买按钮
	 */ 
	void OnBuyClicked()
	{
		if (m_leftStep == 0)
		{
			if (!GuildSys.Instance.canClick) return;
			if (!NullUtil.IsNull(m_onBuyClicked)) 
			{
				m_onBuyClicked();
				isScale = true;//播放缩放动画
			}
		}
	}

	/*
	 * 点击宝箱图标
	 */ 
	void OnIcoClicked(Transform trans)
	{
		if (!GuildSys.Instance.canClick) return;;
		// The clicked icon's grandparent is expected to be named "floorN". Substring(5) drops
		// "floor", and the length check makes sure at least one character is left. For example,
		// "floor3" gives box 3.
		Transform panTrans = trans.parent.parent;
		if (NullUtil.IsNull(panTrans)) return;
		if (panTrans.name.Length < 6) return;
		string floorStr = panTrans.name.Substring(5);
		int floor;
		if(int.TryParse(floorStr,out floor)&& !NullUtil.IsNull(m_onBoxClicked)) m_onBoxClicked(floor);
	}

	// 领取成功后宝箱显示为已领取
	public void SetBoxState(int floor)
	{
		RefreshBox(floor, 2);
	}

	// 宝箱状态，0不可领取，1可领取，2已领取
	public void RefreshBox(int floor, int state)
	{
		if (m_boxes.Count <= floor - 1) 
		{
			CDebug.LogError("index out of range " + floor);
			return;
		}
		Transform box = m_boxes[floor - 1];
		Transform unlock = GetTrans(box, "unlock");
		Transform locked = GetTrans(box, "lock");
		Transform ico = GetTrans(locked, "ico");

		if (state == 0)
		{
			SetActive(unlock, false);
			SetActive(locked, true);
			SetGray(locked, true);
			ShowHuanRaoEffect(floor, false);
			ShowLingQuEffect(floor, false);
            //长按事件
            UIEventListener.Get(ico.gameObject).onPress = onBoxPressed;
		}
		else if (state == 1)
		{
			SetActive(unlock, false);
			SetActive(locked, true);
			SetGray(locked, false);
			ShowHuanRaoEffect(floor, true);
			ShowLingQuEffect(floor, false);
            //取消长按事件
            UIEventListener.Get(ico.gameObject).onPress = null;
		}
		else if (state == 2)
		{
			SetActive(unlock, true);
			SetActive(locked, false);
			ShowHuanRaoEffect(floor, false);
			ShowLingQuEffect(floor,false);
            //取消长按事件
            UIEventListener.Get(ico.gameObject).onPress = null;
		}
	}

    /// <summary>
    /// Parses the box number from the grandparent name the same way OnIcoClicked does, then passes
    /// it on with the press state.
    /// </summary>
    private void onBoxPressed(GameObject go, bool press)
    {
        Transform panTrans = go.transform.parent.parent ;
        if (NullUtil.IsNull(panTrans)) return;
        if (panTrans.name.Length < 6) return;
        string floorStr = panTrans.name.Substring(5);
        int floor;
        if (int.TryParse(floorStr, out floor) && !NullUtil.IsNull(m_onBoxPressed)) m_onBoxPressed(floor ,press);
    }

	/*
	 * 环绕特效
	 */
	public void ShowHuanRaoEffect(int floor, bool show=true)
	{
		if (m_boxes.Count <= floor - 1) 
		{
			CDebug.LogError("index out of range " + floor);
			return;
		}
		Transform box = m_boxes[floor - 1];
		Transform huanraoFx = GetTrans(box, "fx_ui_huanrao");
		SetActive(huanraoFx, show);
	}

	public void ShowLingQuEffect(int floor, bool show=true)
	{
		if (m_boxes.Count <= (floor - 1)) 
		{
			CDebug.LogError("index out of range " + floor);
			return;
		}
		Transform box = m_boxes[floor - 1];
		Transform lingquFx = GetTrans(box, "fx_lingqu");
		SetActive(lingquFx, show);
	}

	/// <summary>
	/// Nulls the roll, buy, box-click, box-press and floor-refresh callbacks, so the window no
	/// longer calls back into its owner.
	/// </summary>
	public void ClearDelegate()
	{
		m_onBuyClicked = null;
		m_onRollClicked = null;
		m_onBoxClicked = null;
		m_onBoxPressed = null;
		refreshNum = null;
	}
	#endregion
}
