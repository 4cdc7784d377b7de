/*
 * Runs a timed fishing minigame inside one window that switches between a main panel, a play panel
 * and a result panel, plus a rod-unlock view that reuses the result panel. A round starts when the
 * server accepts the start request in BeginPlay, which shows the play panel; InitPlayUI lays out
 * five icons and StartPlay sets m_curKey to 0 so Update begins scrolling them toward a hit point.
 * Presses go to EndPlay and late icons are missed in Update; both paths grade through HandleFish,
 * which counts good and perfect hits in beTime and perTime. After the fifth icon, HandleResult
 * sends the counts, refetches fish data and then shows the result panel built from m_fishRsp.
 * Cached server fish data from SceneManager, the static timing table and the borrowed render layer
 * m_fish_layer are shared by every view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tortador;
using zenrelin;

public class FishWindow : WindowRoot
{
	/// <summary>
	/// Index of the icon now being judged, from 0 to 4; -1 means no round is running, so Update and
	/// EndPlay do nothing. HandleFish advances it and sets it back to -1 after the fifth icon.
	/// </summary>
	private int m_curKey = -1;
	/// <summary>
	/// Only InitWindwoByState writes this, and it never stores 3, so a later parameterless redraw
	/// returns to whichever view was shown before the rod-unlock view.
	/// </summary>
	private int m_CurState = 0;//0.主界面  1.钓鱼界面  2.提示界面  3.新鱼竿界面

	/// <summary>
	/// Set to 2 when the start request succeeds, to 1 when the finish response arrives and to 0 on
	/// close. HandleResult sends nothing unless it is 2, and UseGrod posts scene event 5 only when
	/// it is 1.
	/// </summary>
	private int m_CurFishState = 0;// 1：显示的是结论界面 2：钓鱼界面
	/// <summary>
	/// Finish response read by InitTips; HandleResult replaces a zero fishID with 10013 before
	/// storing it here.
	/// </summary>
	private SCFishFinishRsp m_fishRsp;
	/// <summary>
	/// Number of TIME_LIST entries already passed this round; Update fires the bite event once per
	/// entry as it advances.
	/// </summary>
	private int m_moveIndex = 0;
	/// <summary>
	/// Seconds after the row starts moving at which each of the five icons reaches the hit point.
	/// Only element 0 stays fixed; InitPlayUI rewrites 1 to 4 every round. The array is static, so
	/// all instances share it. Example gaps 0.8, 1.4, 1.0, 0.9 give 3.0, 3.8, 5.2, 6.2, 7.1.
	/// </summary>
	private static float[] TIME_LIST = new float[5]{3.0f,4.1f,5.2f,6.7f,7.4f};
	/// <summary>
	/// Replaced by the screen width on open. MOVE_SPEED is then width divided by TIME_LIST[0], so
	/// the row travels one screen width in 3 s; a width of 1280 gives about 426.7 units per second.
	/// </summary>
	private static int MOVE_WIDTH = 5000;
	/// <summary>
	/// Feedback sprite names indexed by the grade passed to HandleFish: 0 miss, 1 good, 2 perfect.
	/// </summary>
	private static string[] effects = new string[3]{"defeat","good","perfect"};

	private static float MOVE_SPEED = 0;
	/// <summary>
	/// Render layer borrowed from the window manager for the 3D model and fishCamera; -1 means none
	/// is held. It is taken lazily in InitTips or InitNewGrod and returned when the window closes.
	/// </summary>
	private int m_fish_layer = -1;
	/// <summary>
	/// Seconds since the current round's row began moving, compared against TIME_LIST.
	/// </summary>
	private float m_playTime = 0;
	/// <summary>
	/// Start position of "row", restored each round so the icon offsets computed in InitPlayUI
	/// reach the hit point on time.
	/// </summary>
	private Vector3 m_orginalPosition = new Vector3(-327,0,0);
	/// <summary>
	/// X positions of last_btn and reagain_btn when both are shown; a lone last_btn is centred at
	/// their midpoint, (-204.3 + 225.6) / 2 = 10.65.
	/// </summary>
	private float lPosX = -204.3f;
	private float rPosX = 225.6f;
	private int lastStar = 0;
	/// <summary>
	/// Pixel width of the hit-point sprite, used as the unit when grading distances in EndPlay and
	/// Update.
	/// </summary>
	private int m_matchWidth = 0;

	/// <summary>
	/// Subscribes to FishWindowEvent; the payload p1 is cast to int and passed to DealWindowEvent,
	/// and a null payload is ignored.
	/// </summary>
	void Awake()
	{
		lPosX = -204.3f;
		rPosX = 225.6f;
		m_orginalPosition = new Vector3 (-327, 0, 0);
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.FishWindowEvent, delegate (EEventType eventId, object p1, object p2) 
			{
				if(null != p1)
					DealWindowEvent((int)p1);
			});
	}

	/// <summary>
	/// The open path needs cached fish data; without it a tip is shown and the method calls itself
	/// with open false, which runs the close path. With data present, the selected rod is seeded
	/// from the server's current rod before the requested view is drawn. The close path gives back
	/// the render layer and posts scene event 4.
	/// </summary>
	public override void InitWindow (bool open = true,int state = 0)
	{
		InitCamera (open, true, -1, false);
		base.InitWindow (open,state);
		
		if(open)
		{
			if (GameRoot.GetGameSystem<SceneManager>().GetFishData() == null) {
				WindowRoot.ShowTips(TextData.GetText(400080));
				InitWindow(false,0);
				return;
			}
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_chat_ui_window,false,0);

			SceneManager.Instance.SelectRod = SceneManager.Instance.GetFishData ().curr_rod;
			
			InitWindwoByState(state);
			
			MOVE_WIDTH = TortaDorWindowMgr.Instance.GetScreenWidth ();
			// TIME_LIST[0] is fixed at 3.0, so the speed depends only on screen width and not on
			// the random gaps.
			MOVE_SPEED = MOVE_WIDTH / TIME_LIST [0];
		}
		else
		{
			// The chat window comes back two frames later, and only if the game is still in
			// JuXianZhuangState.
			TimerSys.Instance.AddFrameEvtByLeftFrame(()=>{
				if(GameRoot.Instance.GetCurStateType()==EGameStateType.JuXianZhuangState)
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_chat_ui_window,true,0);
			},2);

			// The layer is returned and cleared so that the next open allocates a fresh one.
			TortaDorWindowMgr.Instance.RevertUnusedLayer(m_fish_layer);
			m_fish_layer = -1;

			GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.JUXian_Msg_FishSceneEnable, 4, SceneManager.Instance.SelectRod);
		}
	}

	/// <summary>
	/// Passing -1 redraws the current view. Each branch turns the three panels on or off so exactly
	/// one shows, then fills it. godIndex becomes the star-animation flag for the main view or the
	/// rod index for the unlock view. Values outside 0 to 3 only update m_CurState.
	/// </summary>
	private void InitWindwoByState(int m_state = -1,int godIndex = -1)
	{
		if(m_state == -1)
		{
			m_state = m_CurState;
		}
		if(m_state != 3)
			m_CurState = m_state;
		if(m_state == 0)
		{
			SetActive(GetTrans("fishing_main_window"),true);
			SetActive(GetTrans("fishing_play_window"),false);
			SetActive(GetTrans("fishing_tips_window"),false);
			
			InitMainUI(godIndex);
		}
		else if(m_state == 1)
		{
			SetActive(GetTrans("fishing_main_window"),false);
			SetActive(GetTrans("fishing_play_window"),true);
			SetActive(GetTrans("fishing_tips_window"),false);
			
			InitPlayUI();
			
		}
		else if(m_state == 2)
		{
			SetActive(GetTrans("fishing_main_window"),false);
			SetActive(GetTrans("fishing_play_window"),false);
			SetActive(GetTrans("fishing_tips_window"),true);

			InitTips();
			
		}
		else if(m_state == 3)
		{
			SetActive(GetTrans("fishing_main_window"),false);
			SetActive(GetTrans("fishing_play_window"),false);
			SetActive(GetTrans("fishing_tips_window"),true);
			
			InitNewGrod(godIndex);
		}
	}
	
	//更改层级
	private void SetChildLayer(Transform trans,int layer)
	{
		trans.gameObject.layer = layer;
		for (int i = 0; i < trans.childCount; i++) {
			SetChildLayer(trans.GetChild(i),layer);
		}
	}
	
	/// <summary>
	/// Builds the catch result from m_fishRsp, so it needs HandleResult to have stored a response
	/// first. It works out the scaled rewards, picks and places a 3D model by fish ID, and lays out
	/// the buttons from the remaining attempts and pending rewards.
	/// </summary>
	private void InitTips()
	{
		SetActive(GetTrans("fish_Grod_des_label"),false);
		
		Transform seal = GetTrans(GetTrans("fishing_tips_window"),"seal");
		SetActive(seal, false);
		FishTask fishTask = ((FishTask)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResFishTaskList>(m_fishRsp.fishID));
		Transform trans = GetTrans ("fish");
		SetLabel(GetTrans(trans,"label"),TextData.GetText(69013) +  GetqulityColor(fishTask.quality) + fishTask.name);
		
		ResItem rewardRes = ((ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(fishTask.item[0].id));
		Transform item = GetTrans("get_diamond");

		LuaSystemRoot luaSystemRoot = GameRoot.Instance.GetLuaSystem("ActivityData");
		// Activity multiplier from the Lua ActivityData system. The seal shows the truncated value
		// only when it is above 1, but reward maths uses the full double, so 1.5 hides the seal
		// yet still scales rewards by 1.5.
		double multiple = luaSystemRoot.GetLuaDoubleData("GetMultipleByType",new object[1]{(int)MU_TYPE.ER_CALLTOFISH});
		int multipleTemp = (int)multiple;

		if (multipleTemp > 1) {
			SetActive(seal, true);
			PlayTweensInChildren(seal,true);
			SetLabel(GetTrans(seal,"label"),"x" + multipleTemp);
		}

		SetActive(item,true);

		// Bonus fraction earned by this round's hits. With constants 0.1 and 0.05, two perfect and
		// three good hits give 0.2 + 0.15 = 0.35.
		float totalValue = ConstantsData.GetValue (240014) * perTime + ConstantsData.GetValue (240015) * beTime;
		string percentName = "";
		float percentValue = 0;
		// Rod 1 gets a name but no percentage; rods 2 and 3 add their constant bonus.
		if (SceneManager.Instance.SelectRod == 1)
			percentName = TextData.GetText(69070);
		if (SceneManager.Instance.SelectRod == 2) {
			percentValue = ConstantsData.GetValue(240018);
			percentName = TextData.GetText(69068);
		}
		if (SceneManager.Instance.SelectRod == 3) {
			percentValue = ConstantsData.GetValue(240019);
			percentName = TextData.GetText (69069);
		}

		// Main reward = base num × (1 + hit bonus + rod bonus) × multiplier, truncated. For num
		// 100, hit bonus 0.35, rod bonus 0.2 and multiplier 1, this gives 155.
		SetLabel(item, "x" + (int)( fishTask.item [0].num * (((totalValue + 1 + percentValue) * (float)multiple))));

		SetActive(GetTrans("Shengwang_label"),true);
		// The percentages are truncated after multiplying by 100, so 0.35 shows as 35.
		SetLabel(GetTrans("Shengwang_label"),"[05d300]" + TextData.GetText(69046,((int)(totalValue * 100)).ToString(),
		                                                                   percentName,
		                                                                   ((int)(percentValue * 100)).ToString()));
		SetActive(GetTrans(item,"ico"),true);
		SetSprite(GetTrans(item,"ico"),rewardRes.icon1);


		// The second reward is scaled only by the activity multiplier and not by the hit or rod
		// bonuses.
		if(fishTask.item.Count >= 2)
		{
			SetActive(GetTrans("get_exp"),true);
			rewardRes = ((ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(fishTask.item [1].id));
			item = GetTrans("get_exp");
			SetLabel(item,"x" + (int)( fishTask.item [1].num * multiple));
			SetSprite(GetTrans(item,"ico"),rewardRes.icon1);
		}
		else
		{
			SetActive(GetTrans("get_exp"),false);
		}
		
		//鱼成就
		SetActive(GetTrans ("fx_diaoyu_huode_02"),false);
		SetActive(GetTrans ("fx_diaoyu_huode_03"),false);
		SetActive(GetTrans ("fx_diaoyu_huode_03"),false);
		

		string model = "";
		// IDs fall into ascending ranges and the first match wins; anything above 10012, including
		// the substituted 10013, uses the last model.
		if(fishTask.ID<=10004)
		{
			//小于10004的草鱼用caoyu模型显示
			model = "caoyu_prefab";
			SetActive(GetTrans("fx_diaoyu_huode_01"),true);
		}
		else if(fishTask.ID<=10006)
		{
			//金鲤用jinli模型显示
			SetActive(GetTrans ("fx_diaoyu_huode_02"),true);
			model = "jinli_prefab";
		}
		else if(fishTask.ID<=10009)
		{
			//金龙鱼用jinglongyu模型显示
			SetActive(GetTrans ("fx_diaoyu_huode_03"),true);
			model = "jinglongyu_prefab";
		}
		else if(fishTask.ID<=10012)
		{
			//宝箱有特殊
			SetActive(GetTrans("fx_diaoyu_huode_01"),true);
			model = "baoxiang_prefab";
		}
		else 
		{
			//水草有特殊
			SetActive(GetTrans("fx_diaoyu_huode_01"),true);
			model = "shuicao_prefab";
		}

		Transform FishCardRoot = GetTrans("FishCard");

		// Earlier models under FishCard are hidden so only the newly loaded one is visible.
		for(int i = 0;i < FishCardRoot.childCount;i++)
		{
			SetActive(FishCardRoot.GetChild(i),false);
		}

		// The layer is allocated once per open and reused for later results and the unlock view.
		if (m_fish_layer == -1) {
			m_fish_layer = TortaDorWindowMgr.Instance.getUnusedLayer (3, this.m_currentTrans);
		}

		UILabel label = GetTrans("text_sell").GetComponent<UILabel>();
		label.alignment = NGUIText.Alignment.Left;
		SetActive(GetTrans("text_sell"),true);
		SetActive(GetTrans("fishtask_label"),true);
		SetLabel(GetTrans("text_sell"),TextData.GetText(69027));
		
		GameObject modelObj = (GameObject)ResourceMgr.GetInstantiateAsset (RessType.RT_SkillItem,model,RessStorgeType.RST_Never);
		modelObj.SetActive (true);

		// The camera is drawn one depth above the window's camera and culls everything except the
		// borrowed layer, so the model overlays the UI.
		Camera Cam = GetTrans("fishCamera").GetComponent<Camera>();
		TortaDorTools.SetCameraDepth(Cam,GetCameraStruct ().m_depth + 1);
		GetTrans("fishCamera").gameObject.layer = m_fish_layer;
		Cam.cullingMask = 1 << m_fish_layer;
		
		SetChildLayer(modelObj.transform,m_fish_layer);



		
		modelObj.transform.parent = FishCardRoot;
		Transform modelTrans = modelObj.transform;
		// The three fish share one placement. The chest loses its dissolve component and plays
		// "die", and StopAnimation freezes it one second later.
		switch (model) {
		case "caoyu_prefab":
			modelTrans.localPosition = new Vector3 (-187f, 276f, 1000f);
			modelTrans.localScale = new Vector3 (804f, 804f, 804f);
			modelTrans.localRotation = Quaternion.Euler (11.5f, -103.7f, -113.8f);
			break;
		case "jinli_prefab":
			modelTrans.localPosition = new Vector3 (-187f, 276f, 1000f);
			modelTrans.localScale = new Vector3 (804f, 804f, 804f);
			modelTrans.localRotation = Quaternion.Euler (11.5f, -103.7f, -113.8f);
			break;
		case "jinglongyu_prefab":
			modelTrans.localPosition = new Vector3 (-187f, 276f, 1000f);
			modelTrans.localScale = new Vector3 (804f, 804f, 804f);
			modelTrans.localRotation = Quaternion.Euler (11.5f, -103.7f, -113.8f);
			break;
		case "baoxiang_prefab":
			modelTrans.localPosition = new Vector3 (0f, -497f, 1000f);
			modelTrans.localScale = new Vector3 (800f, 800f, 800f);
			modelTrans.localRotation = Quaternion.Euler (new Vector3 (0f, 180f, 0f));
			var dc = modelTrans.GetComponentInChildren<DissolveController> ();
			GameObject.Destroy (dc);
			var animator = modelTrans.GetComponentInChildren<Animator> ();
			animator.enabled = true;
			animator.Play ("die");
			StartCoroutine(StopAnimation (animator));
			break;
		case "shuicao_prefab":
			modelTrans.localPosition = new Vector3 (0f, -276f, 500f);
			modelTrans.localScale = new Vector3 (500f, 500f, 500f);
			modelTrans.localRotation = Quaternion.Euler (new Vector3 (-90f, 0f, 0f));
			break;
		default:
			break;
		}

		SCFishDataRsp fishData =  GameRoot.GetGameSystem<SceneManager>().GetFishData();
		
		FishTarget target = fishData.target;
		FishTask task = ((FishTask)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResFishTaskList>(target.ID));

		int count = task.num;
		SetLabel(GetTrans(GetTrans("reagain_btn"),"label"),TextData.GetText(400087));

		// With attempts left, the retry and last buttons sit side by side; otherwise last_btn is
		// centred alone.
		if(GameRoot.GetGameSystem<SceneManager>().GetFishData().surplus_times > 0)
		{
			SetActive(GetTrans("reagain_btn"),true);
			GetTrans("reagain_btn").localPosition = new Vector3(rPosX,GetTrans("reagain_btn").localPosition.y,0);
			GetTrans("last_btn").localPosition = new Vector3(lPosX,GetTrans("last_btn").localPosition.y,0);
		}
		else
		{
			GetTrans("last_btn").localPosition = new Vector3((lPosX + rPosX) / 2.0f,GetTrans("last_btn").localPosition.y,0);
			SetActive(GetTrans("reagain_btn"),false);
		}
		
		SetLabel(GetTrans("last_btn"),TextData.GetText(1202));
		
		// With no pending reward, status 0 shows progress toward the target and any other status
		// shows the completed text. A pending reward shows the retry button, relabels last_btn and
		// sets m_isComplete.
		if(fishData.rewardItems.Count == 0)
		{
			//没有可领取的奖励
			if(target.status == 0)
			{
				count = 0;
				// The count comes from the last matching item entry and stays 0 if none matches.
				for (int i = 0; i < fishData.items.Count; i++) {
					if(fishData.items[i].id == task.ID)
					{
						count = fishData.items[i].num;
					}
				}

				SetLabel(GetTrans("fishtask_label"),TextData.GetText(69023,task.name,"[ff0e0e]" + count.ToString() + "[05d300]/" + target.num.ToString()));
			}
			else
				SetLabel(GetTrans("fishtask_label"),TextData.GetText(69028));
		}
		else
		{
			SetLabel(GetTrans("fishtask_label"),TextData.GetText(69028));
			//有可领取的奖励
			if(fishData.rewardItems.Count > 0)
			{
				SetActive(GetTrans("reagain_btn"),true);
				SetLabel(GetTrans("last_btn"),TextData.GetText(400088));
				m_isComplete = true;
				GetTrans("reagain_btn").localPosition = new Vector3(rPosX,GetTrans("reagain_btn").localPosition.y,0);
				GetTrans("last_btn").localPosition = new Vector3(lPosX,GetTrans("last_btn").localPosition.y,0);
			}
		}
	}

	/// <summary>
	/// Freezes the chest's death animation by disabling its animator after one second.
	/// </summary>
	private System.Collections.IEnumerator StopAnimation(Animator animator){
		yield return new WaitForSeconds (1);
		animator.enabled = false;
	}
	
	/// <summary>
	/// Fills the main panel from cached fish data: the reward preview, remaining attempts, three
	/// rod frames, the selected-rod highlight, the star rating, the refresh button and target
	/// progress or the claim prompt. A newStarIndex other than -1, passed after a refresh, plays
	/// particles on the lit stars.
	/// </summary>
	private void InitMainUI(int newStarIndex = -1)
	{
		SetShowSaoDangBtn ();

		SCFishDataRsp fishData = GameRoot.GetGameSystem<SceneManager>().GetFishData();
		
		FishTarget target = fishData.target;
		FishTask task = ((FishTask)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResFishTaskList>(target.ID));
		Fishbonus bonus = ((Fishbonus)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResFishbonusList>(target.rewardID));

		Transform rewardTrans = GetTrans("reward");
		ResItem rewardRes = ((ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(bonus.item [0].id));
		Transform item = GetTrans(rewardTrans,"money");
		SetLabel(item, "x" + bonus.item [0].num);
		SetSprite(GetTrans(item,"ico"),rewardRes.icon1);
		
		rewardRes = ((ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(bonus.item [1].id));
		item = GetTrans(rewardTrans,"diamond");
		SetLabel(item, "x" + bonus.item [1].num);
		SetSprite(GetTrans(item,"ico"),rewardRes.icon1);
		
		Transform goal = GetTrans("goal");
		// The cap shown is (1 + VIP fishtimes) × 10; fishtimes 2 shows 30.
		SetLabel(GetTrans(goal,"note"),TextData.GetText(69011,fishData.surplus_times.ToString()
		                                                ,((1 + VipSys.Instance.GetCurrentVip().fishtimes) * 10).ToString()));

		Transform refreshObj = GetTrans("pickrod");
		int fishtype;
		
		// Rods 1 to 3 map to frame1 to frame3. Owned rods show their name and can be clicked;
		// unowned ones show a price of 98, or 888 for rod 3, and a buy button. Quality colour uses
		// i × 2, giving 2, 4 and 6.
		for (int i = 1; i < 4; i++) {
			Transform fishRod = GetTrans(refreshObj,"frame" + i);
			if(fishData.rodIDs.Contains(i))
			{
				SetActive(GetTrans(fishRod,"diamond"),false);
				SetActive(GetTrans(fishRod,"frame2_select"),false);
				SetActive(GetTrans(fishRod,"btn"),false);
				SetActive(GetTrans(fishRod,"label1"),true);
				string qulityColor = GetqulityColor(i * 2);
				SetLabel(GetTrans(fishRod,"label1"),qulityColor + TextData.GetText(69038 + i));
				SetActive(GetTrans(fishRod,"label_use"),false);
				SetClickable(fishRod,true);
				
			}
			else
			{
				SetActive(GetTrans(fishRod,"diamond"),true);
				
				SetLabel(GetTrans(fishRod,"diamond"),(i ==3?"888x":"98x"));
				
				SetActive(GetTrans(fishRod,"btn"),true);
				SetActive(GetTrans(fishRod,"frame2_select"),false);
				SetActive(GetTrans(fishRod,"label_use"),true);

				string qulityColor = GetqulityColor(i * 2);
				SetLabel(GetTrans(fishRod,"label_use"),qulityColor + TextData.GetText(69038 + i));
				
				SetActive(GetTrans(fishRod,"label1"),false);
				
				SetClickable(fishRod,false);
			}
			
			if(i == 2)
			{
				fishtype = 69016;
			}
			else if(i == 3)
			{
				fishtype = 69017;
			}
			else
			{
				fishtype = 69022;
			}
			
			SetLabel(GetTrans(fishRod,"label"),TextData.GetText(fishtype));
			
			SetActive(GetTrans(fishRod,"label_note"),false);
			SetFishGrodIcoPressEvent(GetTrans(fishRod,"ico_fish"),i);
			
			// The bonus text for rods 2 and 3 is the constant × 100, truncated, so 0.2 shows
			// "+20%".
			if(i == 2 || i == 3)
			{
				string text = "";
				int per = 0;
				if(i == 2)
				{
					text += "[37c4ff]";

					per = (int)(ConstantsData.GetValue(240018) * 100f);
				}
				if(i == 3)
				{
					text += "[be72ff]";

					per = (int)(ConstantsData.GetValue(240019) * 100f);
				}

				SetLabel(GetTrans(fishRod,"label_other"),text + TextData.GetText(2204) +  "+" + per + "%");
			}
			
		}
		
		// SelectRod must be 1 to 3 for this frame lookup to find a child.
		Transform selectedRod = GetTrans(refreshObj,"frame" + SceneManager.Instance.SelectRod);
		SetActive(GetTrans(selectedRod,"label_use"),false);
		SetActive(GetTrans(selectedRod,"frame2_select"),true);
		SetActive(GetTrans(selectedRod,"label_note"),true);

		SetFishTargetProcessEvent(GetTrans("ico_fish"),task);
		
		UISprite ico = GetTrans("ico_fish").GetComponent<UISprite>();
		SetSprite(GetTrans("ico_fish"),task.fishicon);
		SetQulity(GetTrans("fish_quality"), task.quality);
		
		
		// The title text key steps with star level; level 1 uses 171081.
		SetLabel(GetTrans("reward_start_title"),TextData.GetText(171081 + bonus.itemlevel - 1));

		if(newStarIndex != -1)
		{
			// Stars star0 to star4 are lit when their index is below itemlevel, so level 3 lights
			// star0 to star2.
			for (int i = 0; i < 5; i++) {
				if(i < bonus.itemlevel)
				{
					SetGray(GetTrans(rewardTrans,"star" + i),false,false);
					
					this.ParticleState(GetTrans(rewardTrans,"star" + i).gameObject,true);
				}
				else
				{
					SetGray(GetTrans(rewardTrans,"star" + i),true,false);
					this.ParticleState(GetTrans(rewardTrans,"star" + i).gameObject,false);
				}
				lastStar = bonus.itemlevel;
			}
		}
		else
		{
			for (int i = 0; i < 5; i++) {
				if(i < bonus.itemlevel)
				{
					SetGray(GetTrans(rewardTrans,"star" + i),false,false);
					lastStar = i;
				}
				else
				{
					SetGray(GetTrans(rewardTrans,"star" + i),true,false);
				}
				
				this.ParticleState(GetTrans(rewardTrans,"star" + i).gameObject,false);
			}
			lastStar = bonus.itemlevel;
		}
		
		
		SetActive(GetTrans("refresh_all"),true);
		SetLabel(GetTrans("refresh_all/money"),"x10");
		SetLabel(GetTrans("refresh_all/money"),"x" + "10");
		
		// Refresh is greyed at the top level of 5.
		SetGray(GetTrans("refresh"),false,true);
		if(bonus.itemlevel == 5)
		{
			SetGray(GetTrans("refresh"),true,true);
		}
		else
		{
			SetActive(GetTrans("refresh_all"),true);
		}
		
		SetActive(GetTrans("getwindow"),false);

		// Pending rewards replace the preview with the actual reward items and switch getwindow to
		// show the claim button.
		if(fishData.rewardItems.Count > 0)
		{
			SetLabel(GetTrans("fish_label"),TextData.GetText(400086) + "[05d300]" + task.name + "[05d300]"  + target.num + "[05d300]/" + target.num);


			SetActive(GetTrans("getwindow"),true);
			SetActive(GetTrans(GetTrans("getwindow"),"title"),true);
			SetActive(GetTrans(GetTrans("getwindow"),"get_btn"),false);
			SetActive(GetTrans ("refresh_all"),false);

			if(fishData.rewardItems.Count > 0)
			{
				rewardRes = ((ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(fishData.rewardItems[0].id));
				item = GetTrans(rewardTrans,"money");
				SetLabel(item,"x" + fishData.rewardItems[0].num );
				SetSprite(GetTrans(item,"ico"),rewardRes.icon1);

				if(fishData.rewardItems.Count >= 2)
				{
					rewardRes = ((ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(fishData.rewardItems[1].id));
					item = GetTrans(rewardTrans,"diamond");
					SetLabel(item,"x" + fishData.rewardItems[1].num );
					SetSprite(GetTrans(item,"ico"),rewardRes.icon1);
				}
				else
				{
					SetActive(GetTrans(rewardTrans,"money"),false);
				}

				SetActive(GetTrans("getwindow"),true);
				SetActive(GetTrans(GetTrans("getwindow"),"title"),false);
				SetActive(GetTrans(GetTrans("getwindow"),"get_btn"),true);
			}

		}
		else if(target.status == 0)
		{
			SetActive(GetTrans ("refresh_all"),true);
			SetActive(GetTrans("getwindow"),false);
			SetGray(GetTrans("refresh"),false,true);
			if(bonus.itemlevel == 5)
			{
				SetGray(GetTrans("refresh"),true,true);
			}

			SetLabel(GetTrans("fish_label"),TextData.GetText(400086) + "[05d300]" + task.name + " [ff0e0e]" + 0 +"[05d300]/"+ target.num);
			for(int kk = 0;kk < fishData.items.Count;kk++)
			{
				if(target.ID == fishData.items[kk].id)
				{
					SetLabel(GetTrans("fish_label"),TextData.GetText(400086) + "[05d300]" + task.name + " [ff0e0e]" + fishData.items[kk].num + "[05d300]/" + target.num);
				}
			}

		}
		else
		{
			// Target finished with its reward already claimed: full progress is shown and the
			// claim button is hidden.
			SetLabel(GetTrans("fish_label"),TextData.GetText(400086) + "[05d300]" + task.name + " [05d300]"  + target.num + "[05d300]/" + target.num);
			
			SetActive(GetTrans("getwindow"),true);
			SetActive(GetTrans ("refresh_all"),false);

			SetActive(GetTrans("get_btn"),false);
		}
		
		SetLabel(GetTrans(GetTrans("goal"),"label"),TextData.GetText(69012,GetBossName (),target.num.ToString(),task.name));
	}

	/// <summary>
	/// The quick-complete button shows when player level reaches a constant or the VIP entry has
	/// fishquick equal to 1.
	/// </summary>
	private void SetShowSaoDangBtn()
	{
		int level = CAccMgr.Instance.Level;
		int vipShow = VipSys.Instance.GetCurrentVip ().fishquick;
		Transform sandBtn = GetTrans (GetTrans ("pickrod"), "fish_saodang");
		if (level >= (int)ConstantsData.GetValue (240016) || vipShow == 1) {
			SetActive (sandBtn, true);
			SetLabel(sandBtn,"[ffe1ad]" + TextData.GetText (69051));
		}
		else {
			SetActive (sandBtn, false);
		}
	}
	/// <summary>
	/// Picks one of nine consecutive name texts from (target ID + day number) mod 9. Adding 3600 ×
	/// 6 before dividing by 24 × 60 × 60 shifts the day boundary by six hours. For target 10005 on
	/// day 19000: 29005 mod 9 = 7, giving key 69036.
	/// </summary>
	private string GetBossName()
	{
		SCFishDataRsp fishData = GameRoot.GetGameSystem<SceneManager>().GetFishData();
		long cTime = (TimerSys.Instance.GetCurrentDateTimeLong() + 3600 * 6) / 24 / 60 / 60;
		long theKey = fishData.target.ID + cTime;
		int nameIndex = (int)(theKey % 9);
		
		return TextData.GetText(69029 + nameIndex);
	}
	
	/// <summary>
	/// Builds the press tooltip for rods 1 to 3; any other index passes a null item.
	/// </summary>
	private void SetFishGrodIcoPressEvent(Transform trans,int index)
	{
		CFishItem item = null;
		switch (index) {
		case 1:
			item = new CFishItem(TextData.GetText(69022),1,"ico_yugan_001",TextData.GetText(69024));
			break;
		case 2:
			item = new CFishItem(TextData.GetText(69016),3,"ico_yugan_002",TextData.GetText(69025));
			break;
		case 3:
			item = new CFishItem(TextData.GetText(69017),5,"ico_yugan_003",TextData.GetText(69026));
			break;
		}
		this.InitFishRodsTipsItem(trans,item);
	}
	
	private void SetFishTargetProcessEvent(Transform trans,FishTask fishTask)
	{
		this.InitFishTaskTipsItem(trans,fishTask);
	}
	
	/// <summary>
	/// Plays or stops every particle system under obj, including the object itself.
	/// </summary>
	private void ParticleState(GameObject obj,bool state)
	{
		ParticleSystem[] par = obj.GetComponentsInChildren<ParticleSystem>();
		for (int i = 0; i < par.Length; ++i) {
			if(state)
				par[i].Play();
			else
				par[i].Stop();
		}
	}
	
	/// <summary>
	/// Resets a round. It draws new icon times, puts the row back at its origin, zeroes the timer
	/// and hit counts, reads the hit width, hides the feedback, makes the press button fire on
	/// press, shows all five icons and positions them. Play itself begins only when StartPlay sets
	/// m_curKey.
	/// </summary>
	private void InitPlayUI()
	{
		
		for (int i = 1; i < 5 ; i++) {
			// Integer Random.Range excludes its upper bound, so each gap is 0.8 to 1.4 s.
			TIME_LIST[i] = TIME_LIST[i - 1] + (UnityEngine.Random.Range(8,15) / 10.0f);
		}
		
		GetTrans ("row").localPosition = m_orginalPosition;
		m_playTime = 0;

		perTime = 0;
		beTime = 0;
		
		m_matchWidth = GetTrans("fishico_point").GetComponent<UISprite>().width;

		SetActive(GetTrans("fx_diaoyu_piaoliang_ui"),false);
		SetActive(GetTrans("fx_diaoyu_wanmei_ui"),false);

		for (int i = 0; i < 3; i++) {
			SetActive(GetTrans(effects[i]),false);
		}

		Transform btnPointParent = GetTrans("btn_rod");

		Transform row = GetTrans(btnPointParent,"row");
		UIButtonMessage btnMsg = GetTrans ("btn_pointing").GetComponent<UIButtonMessage> ();
		if (btnMsg != null) {
			btnMsg.trigger = UIButtonMessage.Trigger.OnPress;
		}

		SetActive(GetTrans("float_label"),false);
		
		for (int i = 1; i <= 5; i++) {
			SetActive(GetTrans(row,"ico" + i),true);
		}
		
		// Each icon sits left of the hit point by TIME_LIST[i-1] × MOVE_SPEED, so the row, moving
		// right at MOVE_SPEED, brings it there at that time. At 426.7 units per second, icon1
		// starts 1280 units left.
		for (int i = 1; i <= TIME_LIST.Length; i++) {
			Transform ico = GetTrans("ico" + i);
			ico.localPosition = new Vector3((-TIME_LIST[i - 1] * MOVE_SPEED) +  GetTrans("fishico_point").localPosition.x,0,0);
		}

		StartCoroutine(StartPlay());
	}

	private int m_resultFish = 0;
	/// <summary>
	/// Rod index waiting for confirmation, set in UnLock and sent by SendUnlock.
	/// </summary>
	private int m_tempUnlockGod = 0;

	/// <summary>
	/// Shows a newly unlocked rod in the tips panel. It hides the reward slots, drops the first
	/// eight characters of the rod text for the label, loads the rod model onto the borrowed layer
	/// with an override controller, and leaves a single centred last button.
	/// </summary>
	private void InitNewGrod(int index)
	{
		this.m_IsGetGrod = true;
		

		SetActive(GetTrans("get_exp"),false);

		Transform fish = GetTrans("fish");
		string fishName = TextData.GetText(69016);
		if(index == 3)
		{
			fishName = TextData.GetText(69017);
		}

		SetLabel(GetTrans(fish,"label"),"[ffe1ad]" + fishName.Substring(8));

		SetActive(GetTrans("get_diamond"),false);



		Transform FishCardRoot = GetTrans("FishCard");
		for(int i = 0;i < FishCardRoot.childCount;i++)
		{
			SetActive(FishCardRoot.GetChild(i),false);
		}

		GameObject modelObj = (GameObject)ResourceMgr.GetInstantiateAsset (RessType.RT_Weanpon,"fish_grod0" + index,RessStorgeType.RST_Never);
		NGUITools.SetActive(modelObj,true);

		Animator animator = modelObj.GetComponentInChildren<Animator>();
		
		GameObject animControllerObj = (GameObject)ResourceMgr.GetInstantiateAsset (RessType.RT_WeaponAnimController,"fish_grod",RessStorgeType.RST_Never);
		
		if (animControllerObj != null) {
			Animator animController = animControllerObj.GetComponent<Animator>();
			// Only children tagged WeaponAnimNode get the override controller; the loaded template
			// object is then deactivated.
			AnimatorOverrideController overrideController = new AnimatorOverrideController();
			overrideController.runtimeAnimatorController = animController.runtimeAnimatorController;
			Animator[] aniList = modelObj.GetComponentsInChildren<Animator>();
			for (int i = 0; i < aniList.Length; i++) {
				if(aniList[i].gameObject.tag == "WeaponAnimNode")
				{
					aniList[i].runtimeAnimatorController = overrideController;
				}
			}
			animControllerObj.SetActive(false);
		}

		if (m_fish_layer == -1) {
			m_fish_layer = TortaDorWindowMgr.Instance.getUnusedLayer (3, this.m_currentTrans);
		}

		GetTrans("fishCamera").gameObject.layer = m_fish_layer;
		Camera Cam = GetTrans("fishCamera").GetComponent<Camera>();
		Cam.cullingMask = 1 << m_fish_layer;

		// The first Animator found in children plays the stand clip from its start on layer 0.
		animator.Play("male_stopstand",0,0);
		
		SetChildLayer(modelObj.transform,m_fish_layer);

		modelObj.transform.parent = FishCardRoot;
		modelObj.transform.localPosition = new Vector3(-269f,-174f,900f);
		modelObj.transform.localRotation = Quaternion.Euler (new Vector3 (0f, -180f, -50f));
		modelObj.transform.localScale = new Vector3(400f,400f,400f);
		

		UILabel label = GetTrans("text_sell").GetComponent<UILabel>();
		label.alignment = NGUIText.Alignment.Center;
		SetLabel(GetTrans("text_sell"),					TextData.GetText(69023 + index));

		SetActive(GetTrans("text_sell"),false);
		SetActive(GetTrans("fish_Grod_des_label"),	true);
		SetLabel(GetTrans("fish_Grod_des_label"),		TextData.GetText(69023 + index));

		SetActive(GetTrans("reagain_btn"),		false);
		SetActive(GetTrans("fishtask_label"),	false);

		SetLabel(GetTrans("last_btn"),TextData.GetText(51));
		GetTrans("last_btn").localPosition = new Vector3((lPosX + rPosX) / 2.0f,GetTrans("last_btn").localPosition.y,0);


		SetActive(GetTrans("fx_diaoyu_huode_01"),false);
		SetActive(GetTrans("fx_diaoyu_huode_03"),true);
		SetActive(GetTrans("fx_diaoyu_huode_02"),false);
		SetActive(GetTrans("Shengwang_label"),false);
	}

	private bool m_isComplete = false;
	private string fxStr = "";
	
	/// <summary>
	/// Grades a press against the current icon, whose position is its own x plus the row's x. A
	/// press made while the icon's right edge is still left of the hit point is ignored and uses up
	/// nothing. Otherwise distance / width below 0.15 is perfect, below 0.8 is good, and anything
	/// else is a miss. With width 100, an offset of 12 is perfect, 50 is good and 90 is a miss.
	/// </summary>
	private void EndPlay()
	{
		if(m_curKey == -1)
			return;


			
		Transform btnPointParent = GetTrans("btn_rod");
		
		Transform row = GetTrans(btnPointParent,"row");

		Transform ico = GetTrans(row,"ico" + (m_curKey + 1));
		
		Transform btn = GetTrans("fishico_point");

		float judgement = ico.localPosition.x + row.localPosition.x;
		
		if((judgement + m_matchWidth) < btn.localPosition.x)
		{
			return;
		}
		
		float standardPoint = btn.localPosition.x;
		float fishPos = judgement ;
		float dis = Mathf.Abs((standardPoint - fishPos) / m_matchWidth);
		
		if(dis < 0.15f)
		{
			//完美
			HandleFish(2);
		}
		else if(dis < 0.8f)
		{
			//不错
			HandleFish(1);
		}
		else
		{
			//很差
			HandleFish(0);
		}
	}
	
	/// <summary>
	/// Hides whichever effect fxStr names after 0.8 s, reading fxStr only at that moment. It is
	/// started by name so StopCoroutine("DelayStopFx") in HandleFish can cancel an earlier run.
	/// </summary>
	private IEnumerator<WaitForSeconds> DelayStopFx()
	{
		yield return new WaitForSeconds(0.8f);
		Transform trans = GetTrans(fxStr);
		SetActive(trans,false);
	}
	
	//发送钓鱼开始
	private void PlayFishRisetothebait()
	{
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.JUXian_Msg_FishSceneEnable, 2, SceneManager.Instance.SelectRod);
	}
	/// <summary>
	/// Needs at least one attempt left. The fish-place event fires at once and the start request is
	/// sent; on success the state becomes 2, scene event 1 fires and the play view opens, which
	/// starts the round. Failure does nothing.
	/// </summary>
	private void BeginPlay()
	{
		SceneManager scene = GameRoot.GetGameSystem<SceneManager>();
		if(scene.GetFishData().surplus_times < 1)
		{
			WindowRoot.ShowTips(TextData.GetText(69001));
			return;
		}

		{
			CSPackageBody msg = new CSPackageBody();
			msg.fishStartReq = new CSFishStartReq();
			msg.fishStartReq.rodID = SceneManager.Instance.SelectRod;

			//雷达->鱼岛
			GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.JuXian_Msg_ToFishPlace);

			WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FISH_START_EX, msg, delegate(SCPackage pack1) {
				
				m_CurFishState = 2;

				GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.JUXian_Msg_FishSceneEnable, 1, SceneManager.Instance.SelectRod);

				InitWindwoByState(1);

				NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module61,false);
			},null);
		}
	}

	/// <summary>
	/// Clears the round counters so Update starts scrolling and judging from the first icon.
	/// </summary>
	private IEnumerator<WaitForSeconds> StartPlay()
	{
		yield return new WaitForSeconds(UnityEngine.Random.Range(0,1));
		
		m_curKey = 0;
		m_moveIndex = 0;
	}
	
	/// <summary>
	/// While a round runs, Update advances the timer and moves the row right. It fires the bite
	/// event 0.3 s before each icon's time and counts a miss once the icon is more than half the
	/// hit width past the point. With width 100, an icon 51 units to the right gives -0.51, which
	/// is a miss.
	/// </summary>
	private void Update()
	{
		if (m_curKey != -1) {
			m_playTime += Time.deltaTime;
			
			GetTrans("row").localPosition =  GetTrans("row").localPosition + new Vector3(Time.deltaTime * MOVE_SPEED,0,0);
			
			if(m_moveIndex < TIME_LIST.Length)
			{
				if(m_playTime > (TIME_LIST[m_moveIndex] - 0.3f))
				{
					m_moveIndex ++;
					PlayFishRisetothebait();
				}
				
			}
			
			Transform btnPointParent = GetTrans("btn_rod");
			Transform row = GetTrans(btnPointParent,"row");
			Transform ico = GetTrans(row,"ico" + (m_curKey + 1));
			float judgement = ico.localPosition.x + row.localPosition.x;
			
			Transform btn = GetTrans("fishico_point");
			float standardPoint = btn.localPosition.x;
			
			float fishPos = judgement ;
			
			if((standardPoint - fishPos) / m_matchWidth < -0.5f)
			{
				HandleFish(0);
			}
		}
		

	}
	
	
	
	/// <summary>
	/// Perfect and good hits this round; reset in InitPlayUI, sent by HandleResult and used for the
	/// bonus in InitTips.
	/// </summary>
	private int perTime;
	private int beTime;
	//index:0~2
	private void HandleFish(int index)
	{
		//展示特效
		for (int i = 0; i < 3; i++) {
			if(i == index)
			{
				SetActive(GetTrans(effects[i]),true);
				TweenAlpha tween = TortaDorTools.GetOrAddComponent<TweenAlpha>(GetTrans(effects[i]).gameObject);
				UISprite sp = GetTrans(effects[i]).GetComponent<UISprite>();
				if(sp != null) sp.color = new Color(1,1,1,1);
				tween.enabled = true;
				tween.from = 1f;
				tween.to = 0f;
				tween.duration = 1f;
				// The copy gives each lambda this iteration's index rather than the shared loop
				// variable.
				int curIndex = i;
				tween.ResetToBeginning();
				tween.SetOnFinished(()=>{
					SetActive(GetTrans(effects[curIndex]),false);
				});
				tween.PlayForward();
			}
			else
			{
				SetActive(GetTrans(effects[i]),false);
			}
		}


		EnumUISounds sound = EnumUISounds.General_Fish_Failure_1; 
		
		// Both particle effects are hidden and DelayStopFx cancelled first, so the new effect
		// restarts one frame later through DealyActiveParticleSystem.
		SetActive(GetTrans("fx_diaoyu_piaoliang_ui"),false);
		SetActive(GetTrans("fx_diaoyu_wanmei_ui"),false);
		StopCoroutine("DelayStopFx");
		ParticleSystem[] par = GetTrans("fx_diaoyu_piaoliang_ui").GetComponentsInChildren<ParticleSystem>();
		
		//显示的文字
		Transform floatLabel = GetTrans("float_label");
		
		if(index == 1)
		{
			fxStr = "fx_diaoyu_piaoliang_ui";
			
			StartCoroutine(DealyActiveParticleSystem(fxStr));
			StartCoroutine("DelayStopFx");
			sound = EnumUISounds.General_Fish_Great_1;
			

			beTime++;

			SetActive(floatLabel,true);
			float value = ConstantsData.GetValue(240015) * 100.0f;
			SetLabel(floatLabel,TextData.GetText(69047,((int)value).ToString()));
			TweenAlpha tween = TortaDorTools.GetOrAddComponent<TweenAlpha>(floatLabel.gameObject);
			tween.ResetToBeginning();

			tween.enabled = true;
			tween.duration = 1f;
			tween.to = 0f;
			tween.from = 1f;
			tween.SetOnFinished(()=>{
				tween.enabled = false;
				floatLabel.gameObject.SetActive(false);
				tween.onFinished.Clear();
			});
			tween.PlayForward();

			
		}
		else if(index == 2)
		{
			fxStr = "fx_diaoyu_wanmei_ui";
			
			StartCoroutine(DealyActiveParticleSystem(fxStr));
			StartCoroutine("DelayStopFx");
			sound = EnumUISounds.General_Fish_Perfect_1;
			perTime++;

			SetActive(floatLabel,true);
			SetLabel(floatLabel,TextData.GetText(69047,((int)(ConstantsData.GetValue(240014) * 100f)).ToString()));
			TweenAlpha tween = TortaDorTools.GetOrAddComponent<TweenAlpha>(floatLabel.gameObject);
			tween.enabled = true;
			tween.ResetToBeginning();
			tween.duration = 1f;
			tween.to = 0f;
			tween.from = 1f;
			tween.SetOnFinished(()=>{
				tween.enabled = false;
				floatLabel.gameObject.SetActive(false);
				tween.onFinished.Clear();
			});
			tween.PlayForward();
		}
		
		PlayerDelayUISound(sound);
		
		//点过key
		Transform btnPointParent = GetTrans("btn_rod");
		
		Transform row = GetTrans(btnPointParent,"row");
		
		Transform ico = GetTrans(row,"ico" + (m_curKey + 1));
		
		Transform btn = GetTrans("fishico_point");
		
		float judgement = ico.localPosition.x + row.localPosition.x;
		
		float standardPoint = btn.localPosition.x;
		
		float fishPos = judgement ;
		float dis = Mathf.Abs((standardPoint - fishPos) / m_matchWidth);
		
		//hide
		Transform btnPointParent1 = GetTrans("btn_rod");
		Transform row1 = GetTrans(btnPointParent1,"row");
		Transform ico1 = GetTrans(row1,"ico" + (m_curKey + 1));
		
		SetActive(ico1,false);
		
		
		
		m_curKey ++;
		
		// Keys run 0 to 4. After the fifth the key goes to -1, which stops Update and EndPlay
		// before the server round-trip.
		if(m_curKey > 4)
		{
			m_curKey = -1;
			
			HandleResult();
		}
	}

	//显示粒子效果
	private IEnumerator DealyActiveParticleSystem(string fxName){
		yield return null;
		SetActive(GetTrans(fxName),true);
		ParticleSystem[] parList = GetTrans(fxName).GetComponentsInChildren<ParticleSystem>(); 
		for (int i = 0; i < parList.Length; i++) {
			parList[i].Play();
		}
	}

	//发送stop
	private void HandleResult()
	{
		if(m_CurFishState != 2)
		{
			WindowRoot.ShowTips(TextData.GetText(69049));
			return;
		}

		SceneManager scene = GameRoot.GetGameSystem<SceneManager>();
		
		CSPackageBody msg = new CSPackageBody();
		msg.fishFinishReq = new CSFishFinishReq();
		
		msg.fishFinishReq.pretty = beTime;
		msg.fishFinishReq.perfect = perTime;
		
		if(!CNetSys.Instance.CheckConnected())
		{
			InitWindwoByState(0);
		}

		WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FISH_FINISH, msg, delegate(SCPackage pack1) {
			CSPackageBody dataMsg = new CSPackageBody();
			m_fishRsp = pack1.body.fishFinishRsp;
			if(pack1.body.fishFinishRsp.fishID == 0){
				m_fishRsp.fishID = 10013;
			}
			m_CurFishState = 1;

			WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FISH_DATA,dataMsg, delegate(SCPackage msg1) {
				
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.JUXian_Msg_FishSceneEnable, 3, SceneManager.Instance.SelectRod);
				
				PlayerDelayUISound(EnumUISounds.General_Fish_Catch_1);
				// StartCoroutine cannot run on an inactive GameObject, so the result view is
				// skipped if the window was closed in the meantime.
				if(gameObject.activeSelf)
					StartCoroutine(DelayShowBox());
			},delegate() {
				InitWindwoByState(0);
			},false);}
		,delegate() {
			InitWindwoByState(0);},false);
		
	}

	private void OnFishDataRsp(SCPackage msg){
		InitWindwoByState (0);
	}
	
	/// <summary>
	/// Gives the catch sound 1.5 s before the success sound and the result view, which reads
	/// m_fishRsp.
	/// </summary>
	private IEnumerator<WaitForSeconds> DelayShowBox()
	{
		yield return new WaitForSeconds(1.5f);
		PlayerDelayUISound(EnumUISounds.General_Fish_Success_1);
		InitWindwoByState(2);
	}
	

	/// <summary>
	/// Needs 10 diamonds and fewer than 30 used attempts. The new target replaces the cached one
	/// only when its ID and the status are both nonzero. The main view is redrawn with the star
	/// level as newStarIndex so the lit stars play their particles.
	/// </summary>
	private void RefreshTask()
	{
		if (PackSys.CreateInstance().GetDiamond() < 10)
		{
			WindowRoot.HandleDiamondNotEngough();
		}
		else
		{
			if(GameRoot.GetGameSystem<SceneManager>().GetFishData().used_times >= 30)
			{
				WindowRoot.ShowTips(TextData.GetText(69005));
				return;
			}
			
			CSPackageBody msg = new CSPackageBody();
			
			WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FISH_REFRESH_TARGET,msg, delegate(SCPackage pack1) {
				
				if(pack1.body.fishRefreshtargetRsp.target.ID != 0 && pack1.body.fishRefreshtargetRsp.status != 0)
				{
					GameRoot.GetGameSystem<SceneManager>().GetFishData().target = pack1.body.fishRefreshtargetRsp.target;
				}
				
				PlayerDelayUISound(EnumUISounds.UI_Refresh_Addition_1);
				
				Fishbonus bounds = ((Fishbonus)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResFishbonusList>(GameRoot.GetGameSystem<SceneManager>().GetFishData().target.rewardID));
				WindowRoot.ShowTips(TextData.GetText(69018,bounds.itemlevel.ToString()));
				
				InitWindwoByState(0,bounds.itemlevel);
				
			},delegate() {
				WindowRoot.ShowTips(TextData.GetText(69019));
			});
		}
	}
	
	/// <summary>
	/// Refuses once used plus remaining attempts reach 30. Below 20 the first price tier is used,
	/// otherwise the second, and each tier takes one or two off the VIP allowance. With fishtimes 2
	/// and a total of 25, last_num is 1 and id.num is 2. At zero or below an error window is shown
	/// instead.
	/// </summary>
	private void BuyBait()
	{
		if(GameRoot.GetGameSystem<SceneManager>().GetFishData().used_times + GameRoot.GetGameSystem<SceneManager>().GetFishData().surplus_times >= 30)
		{
			WindowRoot.ShowTips(TextData.GetText(69005));
			return;
		}
		
		BuytimesID id = new BuytimesID ();
		id.sys = (int)MoneySys.SYS_FISHING;
		
		int canBuyTimes = 1 + VipSys.Instance.GetCurrentVip ().fishtimes;
		
		if (GameRoot.GetGameSystem<SceneManager>().GetFishData().used_times + GameRoot.GetGameSystem<SceneManager>().GetFishData().surplus_times < 20) {
			BuyDiamondWindow.num = 0;
			BuyDiamondWindow.last_num = canBuyTimes - 1;
			id.num = 1;
		}
		else{
			BuyDiamondWindow.num = 1;
			BuyDiamondWindow.last_num = canBuyTimes - 2;
			id.num = 2;
		}
		
		if (BuyDiamondWindow.last_num <= 0) {
			HandleErrorWindow.m_contentStr = TextData.GetText(400089) + "\n[00ff00]" + TextData.GetText(1110);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
			return;
		}
		
		Buytimes totem = ((Buytimes)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResBuytimesList>(id));
		
		
		BuyDiamondWindow.cost_name = ((ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(totem.coinid)).name;
		BuyDiamondWindow.fish_cost_money = totem.coinnum;
		BuyDiamondWindow.callback = SendBuy;
		BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_BuyYuer,0,null,EnumUISounds.UI_Physical_Buy_1);
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window,true);
		
	}
	
	/// <summary>
	/// Rechecks diamonds against the tier cost, then buys 10 attempts. On success 10 is added to
	/// the cached count locally rather than refetched, and the main view is redrawn.
	/// </summary>
	private void SendBuy()
	{
		if (PackSys.CreateInstance().GetDiamond() < BuyDiamondWindow.fish_cost_money)
		{
			WindowRoot.HandleDiamondNotEngough();
			return;
		}
		
		CSPackageBody msg = new CSPackageBody();
		msg.fishBuybaitReq = new CSFishBuybaitReq();
		msg.fishBuybaitReq.num = 10;//购买的次数
		
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window,false);
		WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FISH_BUY_BAIT,msg, delegate(SCPackage pack1) {
			GameRoot.GetGameSystem<SceneManager>().GetFishData().surplus_times += 10;
			
			InitWindwoByState(0);
		});
	}
	
	/// <summary>
	/// Only unowned rods go on. Rod 2 needs 98 diamonds and rod 3 needs 888. The index is stored in
	/// m_tempUnlockGod before the confirmation window opens with SendUnlock as its OK callback.
	/// </summary>
	private void UnLock(int index)
	{
		if(!GameRoot.GetGameSystem<SceneManager>().GetFishData().rodIDs.Contains(index))
		{
			if((PackSys.CreateInstance().GetDiamond() < 98 && index == 2) || 
			   (PackSys.CreateInstance().GetDiamond() < 888 && index == 3))
			{
				WindowRoot.HandleDiamondNotEngough();
				return;
			}
			
			int price = 98;
			if(index == 3)
			{
				price = 888;
			}
			
			m_tempUnlockGod = index;
			string fishname = TextData.GetText(69016);
			if(m_tempUnlockGod == 3)
			{
				fishname = TextData.GetText (69017);
			}
			
			HandleErrorWindow.m_contentStr = TextData.GetText(69021,price.ToString (),fishname);
			HandleErrorWindow.m_okCallBack = new HandleErrorWindow.CallBack (SendUnlock);
			TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.error_ui_window, true, 1);
		}
		else
		{
			WindowRoot.ShowTips(TextData.GetText(69007));
		}
	}
	
	/// <summary>
	/// Adds the rod to the cached list if it is absent and shows the unlock view for it; the
	/// selected rod stays unchanged.
	/// </summary>
	private void SendUnlock(object param1 = null,object param2 = null)
	{
		CSPackageBody msg = new CSPackageBody();
		msg.fishBuyfishrodReq = new CSFishBuyfishrodReq();
		msg.fishBuyfishrodReq.rodID = m_tempUnlockGod;
		WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FISH_BUY_FISH_ROD,msg, delegate(SCPackage pack1) {
			if(!GameRoot.GetGameSystem<SceneManager>().GetFishData().rodIDs.Contains(m_tempUnlockGod))
			{
				GameRoot.GetGameSystem<SceneManager>().GetFishData().rodIDs.Add(m_tempUnlockGod);
			}
			InitWindwoByState(3,m_tempUnlockGod);
			PlayUISound(EnumUISounds.UI_Lieutenant_Rising_Star_1);
		});
	}
	
	/// <summary>
	/// Rejects rods not owned. After a result has been shown, scene event 5 announces the new rod.
	/// The current view is then redrawn so the highlight moves.
	/// </summary>
	private void UseGrod(int index)
	{
		SceneManager scene = GameRoot.GetGameSystem<SceneManager>();
		if(!scene.GetFishData().rodIDs.Contains(index))
		{
			WindowRoot.ShowTips(TextData.GetText(69006));
			return;
		}
		SceneManager.Instance.SelectRod = index;

		if (m_CurFishState == 1) {
			GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.JUXian_Msg_FishSceneEnable, 5, SceneManager.Instance.SelectRod);
		}

		InitWindwoByState();
	}

	private bool m_IsGetGrod = false;

	/// <summary>
	/// Claims the reward, closes the completion window and refetches fish data, ignoring the
	/// response body.
	/// </summary>
	private void LastGetReward(int id)
	{
		CSPackageBody msg = new CSPackageBody ();
		WindowRoot.SendNetRequest (CS_CMD.CS_LOGIC_CMD_FISH_GET_REWARD, msg,delegate(SCPackage pack1) {
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window,false,-1);
			PlayUISound(EnumCommonSounds.ES_StarFall);

			CSPackageBody dataMsg = new CSPackageBody();
			WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FISH_DATA,dataMsg, delegate(SCPackage msg1) {
			});
		});
	}
	
	/// <summary>
	/// Dispatches on the clicked object's name after CheckBtnCanClick allows it.
	/// </summary>
	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!CheckBtnCanClick(gb)) {
			return;
		}

		base.HandleWidgetClick(gb);
		
		string name = gb.name;
		switch (name) {
		case "play":
		{
			this.BeginPlay();
		}
			break;
		case "btn_pointing":{
			this.EndPlay();
		}
			break;
		case "last_btn":{
			this.InitWindwoByState(0);
		}
			break;
		case "refresh":{
			this.RefreshTask();
			break;
		}
		case "buybait":{
			this.BuyBait();
			break;
		}
		case "frame1":{
			this.UseGrod(1);
			break;
		}
		case "frame2":{
			this.UseGrod(2);
			break;
		}
		case "frame3":{
			this.UseGrod(3);
			break;
		}
		case "btn_rod":{
			this.PlayFishRisetothebait();
			break;
		}
		case "btn":
		{
			// The rod index is the first digit from 1 to 3 found in the parent's name, such as
			// frame2; it stays 0 if none matches.
			string fishtypeStr = gb.transform.parent.name;
			int rodIndex = 0;
			for (int i = 1; i < 4; i++) {
				if(fishtypeStr.Contains(i.ToString()))
				{
					rodIndex = i;
					break;
				}
			}
			if(GameRoot.GetGameSystem<SceneManager>().GetFishData().rodIDs.Contains(rodIndex))
				this.UseGrod(rodIndex);
			else
				this.UnLock(rodIndex);
			break;
		}
		case "closebtn":{
			// Clears the fishing state and posts scene event 4 before the window manager closes
			// the window.
			EventSys.Instance.AddEvent(EEventType.Juxian_Msg_RefreshRedPoint);
			m_CurFishState = 0;
			GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.JUXian_Msg_FishSceneEnable, 4, SceneManager.Instance.SelectRod);
			
			EventSys.Instance.AddEventNow(EEventType.Juxian_Msg_ShowFishHidenJuxian,false);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fishing_ui_window,false);
			break;
		}
		case "get_btn":{
			GetReward();
			break;
		}
		case "reagain_btn":
		{
			this.BeginPlay();
		}
			break;
		case "fish_saodang":
		{
			this.ClickFishSaoDang();
		}
			break;
		}
	}

	//点击一键完成
	private void ClickFishSaoDang()
	{
		SCFishDataRsp fishData = SceneManager.Instance.GetFishData ();
		if (fishData.surplus_times == 0) {
			WindowRoot.ShowTips(TextData.GetText(69001));
			return;
		}
			
		HandleFirstSaoDangWindow.type = HandleFirstSaoDangWindow.WindowType.TYPE_Fish;
		TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.main_saodang_ui_window, true);
	}

	//领取奖励
	private void GetReward()
	{
		SCFishDataRsp fishData = GameRoot.GetGameSystem<SceneManager>().GetFishData();

		InitWindwoByState(0);

		if (fishData.rewardItems.Count == 0) {
			WindowRoot.ShowTips(TextData.GetText(69050));
			return;
		}
		CSPackageBody msg = new CSPackageBody ();
		WindowRoot.SendNetRequest (CS_CMD.CS_LOGIC_CMD_FISH_GET_REWARD, msg,delegate(SCPackage pack1) {
			
			Fishbonus bounds = ((Fishbonus)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResFishbonusList>(pack1.body.fishGetrewardRsp.rewardID));
			
			List<RewardItem> items = new List<RewardItem>();
			
			foreach (var item in bounds.item) {
				items.Add(new RewardItem(item.id,item.num));
			}

			HandleTaskResultWindow.m_cbk = RewardCallBack;

			UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(TextData.GetText(69020),items));
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window,true,-1000000000);
		});


	}

	//领取完显示最终
	private void RewardCallBack(int id)
	{
		SetActive(GetTrans("getwindow"),true);
		SetActive(GetTrans(GetTrans("getwindow"),"title"),true);
		SetActive(GetTrans(GetTrans("getwindow"),"get_btn"),false);

		PlayUISound(EnumCommonSounds.ES_StarFall);

		if(gameObject.activeInHierarchy)
			StartCoroutine(DelayInit());
		
	}

	private IEnumerator<WaitForSeconds> DelayInit()
	{
		// Waits 2 s after claiming, then refetches fish data and rebuilds the main view in OnFishDataRsp.
		yield return new WaitForSeconds(2.0f);
		CSPackageBody msg = new CSPackageBody();
		WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FISH_DATA,msg,OnFishDataRsp);
	}

	/// <summary>
	/// Only event type 1 acts, redrawing the current view.
	/// </summary>
	private void DealWindowEvent(int eventType)
	{
		switch (eventType) {
		case 1:
			this.InitWindwoByState ();
			break;

		default:
			break;

		}

	}
}
