/*
 * Shows a card's awakening stages in a window with five stage buttons, a 3D model, an attribute
 * list, skill icons and a combat score. On open, the card is read from the temp data pool, the
 * buttons are labelled and stage 1 is selected. Each new selection updates the button highlight,
 * restarts the model coroutine and refreshes the right panel. Sorts 1 to 3 go to wake-up lookups,
 * and sorts 4 and 5 go to soul lookups at level sort minus 3. The model loads asynchronously only
 * when the card ID changes, and a static sequence number drops stale load callbacks. Render layers
 * are allocated lazily and handed back on close.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using zenrelin;

public class HandleCardTuPuWindow : WindowRoot 
{
	/// <summary>
	/// Layer indices held by this window; -1 means none is held, and InitCardModel allocates one
	/// only while the field is -1.
	/// </summary>
	int m_uibgLayer=-1;
	int m_heroLayer=-1;
	/// <summary>
	/// Compared with the card ID to decide between rebuilding the model and only reapplying stage
	/// effects to m_cardModelTrans.
	/// </summary>
	int m_lastCardModelID = -1;		// 3d模型缓存
	CCardSys.CCard m_currentCard;

	/// <summary>
	/// -1 means no stage is selected; resetting it on close lets the next open's
	/// SwitchWakeUpShow(1) pass its inequality check.
	/// </summary>
	int m_curSort = -1;
	/// <summary>
	/// Index sort-1 maps a 1-based stage number to its button, so buttons must be added in stage
	/// order.
	/// </summary>
	private List<Transform> m_btnList = new List<Transform>();

	/// <summary>
	/// Static, so it is shared by every instance; each load bumps it, and a callback acts only if
	/// the value it captured is still current.
	/// </summary>
	private static int m_currentSeq = -1;

	Transform m_btnOneTrans;
	Transform m_btnTwoTrans;
	Transform m_btnThreeTrans;
	Transform m_btnFourTrans;
	Transform m_btnFiveTrans;
	Transform m_txtAttrTrans;
	Transform m_scoreTrans;
	Transform m_cardModelTrans;
	CDragRotate m_dragRotate;

	public override void InitWindow( bool open = true, int state = 0 )
	{
		InitCamera(open,false,-1,false);

		base.InitWindow(open, state);

		if (open)
		{
			InitWindowDetail();
		}
		else
		{
			// Layers are given back and cleared on close so the next open asks for fresh unused
			// layers. The cached model ID is kept, so the same card reopens without reloading its model.
			TortaDorWindowMgr.Instance.RevertUnusedLayer(m_uibgLayer);
			TortaDorWindowMgr.Instance.RevertUnusedLayer(m_heroLayer);
			m_uibgLayer=-1;
			m_heroLayer=-1;
			m_curSort = -1;

			// Stops a pending InitCardModel coroutine, such as one paused on the layer-collision
			// wait.
			StopAllCoroutines();
		}
	}

	protected override void  CreateWindow()
	{
		base.CreateWindow();
		// These five are added to m_btnList in this order, which fixes the stage-to-button
		// mapping.
		m_btnOneTrans = GetTrans("btn_1");
		m_btnTwoTrans = GetTrans("btn_2");
		m_btnThreeTrans = GetTrans("btn_3");
		m_btnFourTrans = GetTrans("btn_4");
		m_btnFiveTrans = GetTrans("btn_5");
		
		// Only label0 under attr_label is cached; the single-label layout writes every attribute
		// into it.
		m_txtAttrTrans = GetTrans(GetTrans("attr_label"), "label0");
		m_scoreTrans = GetTrans("txt_score");
		
		m_btnList.Clear();
		m_btnList.Add(m_btnOneTrans);
		m_btnList.Add(m_btnTwoTrans);
		m_btnList.Add(m_btnThreeTrans);
		m_btnList.Add(m_btnFourTrans);
		m_btnList.Add(m_btnFiveTrans);
		
		// 阵法属性text
		SetLabel(GetTrans("txt_level_title"), TextData.GetText(181018));
		SetLabel(GetTrans("txt_add_attr_title"), TextData.GetText(181013));
	}

	private void InitWindowDetail()
	{
		// The card must already be in the pool under ETD_CardSelect; the coroutine started by
		// SwitchWakeUpShow reads its ID before its first yield.
		m_currentCard = (CCardSys.CCard)UITempDataPool.GetData(EnumUITempData.ETD_CardSelect);

		InitLeftWindow();
		SwitchWakeUpShow(1);
	}

	private void SwitchWakeUpShow(int sort)
	{
		// Clicking the stage already shown does nothing.
		if (m_curSort != sort)
		{
			// The old button is unpressed before m_curSort changes; on the first call it is -1,
			// which SetSwitchBtnPressStatus ignores.
			SetSwitchBtnPressStatus(m_curSort, false);
			
			m_curSort = sort;
			
			// Stops a previous InitCardModel so it cannot finish setting up with the newly chosen
			// stage.
			base.StopAllCoroutines();
			
			StartCoroutine(InitCardModel()); 
			
			SetSwitchBtnPressStatus(m_curSort, true);
			
			InitRightWindow();
		}
	}

    protected override void HandleWidgetClick(GameObject gb)
	{
        // Clicks rejected by CheckBtnCanClick skip both the base handling and the switch.
        if (!CheckBtnCanClick(gb, false)) return;
        base.HandleWidgetClick(gb);
		string gbName = gb.name;

		switch (gbName)
		{
			case "btn_1":
				SwitchWakeUpShow(1);
				break;
			case "btn_2":
				SwitchWakeUpShow(2);
				break;
			case "btn_3":
				SwitchWakeUpShow(3);
				break;
			case "btn_4":
				SwitchWakeUpShow(4);
				break;
			case "btn_5":
				SwitchWakeUpShow(5);
				break;
			// Both the background and the back button close the window through the same path.
			case "btn_bg":
			case "btn_back":
				InitWindow(false);
				break;
		}
	}

	private void SetSwitchBtnPressStatus(int sort, bool isPress)
	{
		if (sort == -1)
			return;
		// Sort is 1-based: with five buttons, sort 5 reads index 4, while sort 6 gives 5 < 5 and
		// is skipped.
		if(( sort-1) < m_btnList.Count )
		{	
			Transform btn = m_btnList[sort - 1];
			
			SetActive(GetTrans(btn, "btn_press"), isPress);
		}
	}

	private void SetSwitchBtnName(int sort)
	{
		if (sort == -1)
			return;

		// The text ID follows the stage: sort 1 gives 700070 and sort 5 gives 700074.
		SetLabel(GetTrans(m_btnList[sort - 1], "btn_title"), TextData.GetText(700069 + sort));
	}

	private void InitLeftWindow()
	{
		// Runs i from 1 to Count inclusive to match the 1-based sort.
		for (int i = 1; i < m_btnList.Count+1; i++)
		{
			SetSwitchBtnName(i);
			SetSwitchBtnPressStatus(i, false);
		}
	}

	/// <summary>
	/// Adds the card's wake-up basic value for the attribute to the given bonus; for example, a
	/// bonus of 50 with a basic value of 200 shows 250. A property missing from the switch leaves
	/// the name empty and the value unchanged. Only the last branch fills vaStr; the other two put
	/// the value in the returned string.
	/// </summary>
	private string GetTotalAttrAddString(CardRelationProperty property, int value, out string vaStr)
	{
		string attrCount = "";
		vaStr = "";
		int attrVa = value;
		
		switch (property)
		{
			case CardRelationProperty.HP:
				attrCount = TextData.GetText(2306);
				attrVa += m_currentCard.m_maxHP.m_wakeUpBasicValue;
				break;
			case CardRelationProperty.Attack:
				attrCount = TextData.GetText(2308);
				attrVa += m_currentCard.m_attack.m_wakeUpBasicValue;
				break;
			case CardRelationProperty.PhysicDefend:
				attrCount = TextData.GetText(2309);
				attrVa += m_currentCard.m_defense.m_wakeUpBasicValue;
				break;
			case CardRelationProperty.MagicDefend:
				attrCount = TextData.GetText(2310);
				attrVa += m_currentCard.m_magicDefense.m_wakeUpBasicValue;
				break;
			case CardRelationProperty.Hit:
				attrCount = TextData.GetText(2311);
				attrVa += m_currentCard.m_hit.m_wakeUpBasicValue;
				break;
			case CardRelationProperty.Dodge:
				attrCount = TextData.GetText(2312);
				attrVa += m_currentCard.m_dodge.m_wakeUpBasicValue;
				break;
			case CardRelationProperty.Crit:
				attrCount = TextData.GetText(2313);
				attrVa += m_currentCard.m_crit.m_wakeUpBasicValue;
				break;
		}
		
		if (LocalSys.Instance.IsSMT())
		{
			return TortaDorTools.AssembleStr("[ffe1ad]",attrCount,":","[f6b203]",attrVa);
		}
		else if (LocalSys.Instance.IsChinaChannel())
		{
			CommonStringBuilder.Append("[ffe1ad]", true);
			CommonStringBuilder.Append(attrCount, false);
			CommonStringBuilder.Append(":", false);
			CommonStringBuilder.Append("                     [f6b203]", false);
			CommonStringBuilder.Append(attrVa.ToString(), false);
			return CommonStringBuilder.GetString();
		}
		else
		{
			string space = "               ";
			
			if (LocalSys.Instance.IsArab)
			{
				for(int i = 0;i < 17 - attrCount.Length;i++)
				{
					space += " ";
				}
			}
			// The value goes out separately so the caller can place it in its own label_va child.
			vaStr = "[f6b203]"+attrVa.ToString();
			return TortaDorTools.AssembleStr("[ffe1ad]",attrCount);
		}
	}

	private void InitAttrLabel(int sort)
	{
		if (sort == -1)
			return;

		// The empty dictionary is replaced by either lookup below.
		Dictionary<CardRelationProperty, int> dicAttr = new Dictionary<CardRelationProperty, int>();

		// Stages 1 to 3 read wake-up bonuses. Otherwise the soul stage is sort minus 3, so sort 5
		// means soul stage 2, and it is passed with the table constant plus 1.
		if (sort <= 3)
		{
			dicAttr = CCardSys.Instance.GetCardWarkUpAddAtrrDic(m_currentCard.m_id, sort);
		}
		else
		{
			Constant resConstList = (Constant)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstantList>(50037);
			dicAttr = CCardSys.Instance.GetCardSoulAddAtrrDic(m_currentCard.m_id, sort - 3,
			                                                  (int)resConstList.value + 1);
		}

		string attrStr = "";
		
		// 外国由于标签宽度限制,烧魂属性个数要分隔成两个label显示
		if (LocalSys.Instance.IsArab || LocalSys.Instance.IsRussia() || LocalSys.Instance.IsTurkey || LocalSys.Instance.IsOverSeaEnglish())
		{
			// Slot index; it advances even for hidden entries, so the labels keep the dictionary's
			// order.
			int iSum = 0;
			Transform attrLabelParent = GetTrans(GetTrans("right"), "attr_label");
			foreach (KeyValuePair<CardRelationProperty, int> kv in dicAttr)
			{
				string vaStr = "";
				attrStr = GetTotalAttrAddString(kv.Key, kv.Value, out vaStr);
				Transform attrLabelObj = GetTrans(attrLabelParent, "label"+iSum);
				Transform attrLabelVaObj = GetTrans(attrLabelObj, "label_va");
				// Entries with a zero or negative bonus take up a slot but are hidden.
				if (kv.Value > 0)
				{
					SetActive(attrLabelObj, true);
					SetActive(attrLabelVaObj, true);

					SetLabel(attrLabelObj, attrStr);
					SetLabel(attrLabelVaObj, vaStr);
				}
				else
				{
					SetActive(attrLabelObj, false);
					SetActive(attrLabelVaObj, false);
				}
				iSum++;
			}
			
			// Hides the unused slots up to label7; with three entries, label3 through label7 are
			// hidden.
			for (; iSum <= 7 ; iSum++)
			{
				Transform attrLabelAbObj = GetTrans(attrLabelParent, "label"+iSum);
				Transform attrLabelAbVaObj = GetTrans(attrLabelAbObj, "label_va");
				SetActive(attrLabelAbObj, false);
				SetActive(attrLabelAbVaObj, false);
			}
		}
		else
		{
			// Counts down so a newline goes only between entries; with three entries, the first
			// two get one.
			int iSum = dicAttr.Count;
			foreach (KeyValuePair<CardRelationProperty, int> kv in dicAttr)
			{
				string vaStr = "";
				iSum--;
				if(iSum > 0)
					attrStr += GetTotalAttrAddString(kv.Key, kv.Value, out vaStr) + "\n";
				else
					attrStr += GetTotalAttrAddString(kv.Key, kv.Value, out vaStr);
			}

			SetLabel(m_txtAttrTrans, attrStr);
			SetActive(GetTrans(m_txtAttrTrans, "label_va"), false);
			// The single label is moved to a fixed spot.
			m_txtAttrTrans.localPosition = new Vector3(-117f, 0f, 0f);
			Transform attrLabelParent = GetTrans(GetTrans("right"), "attr_label");
			// Hides every child except the combined label.
			for (int i = 0; i < attrLabelParent.childCount; i++)
			{
				if (attrLabelParent.GetChild(i).name != m_txtAttrTrans.name)
					SetActive(attrLabelParent.GetChild(i), false);
			}
		}
	}

	private void InitSkillIcon(int sort)
	{
		// Uses the same wake-up/soul split as the attributes, but the soul lookup gets the
		// constant without the +1.
		List<int> lstCardID = new List<int>();
		
		if (sort <= 3)
		{
			lstCardID = CCardSys.Instance.GetOtherCardWakeUPSkillList(m_currentCard.m_id, sort);
		}
		else
		{
			Constant resConstList = (Constant)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstantList>(50037);
			lstCardID = CCardSys.Instance.GetOtherCardBurnSoulSkillList(m_currentCard.m_id, sort - 3, (int)resConstList.value);
		}
		for (int i = 0; i < lstCardID.Count; i++)
		{
			CardSkill resCardSkillEntry = CCardSys.Instance.GetResCardSkill(lstCardID[i]);
			
			Transform skillTrans = GetTrans(GetTrans("cardSkillRoot"), "skill" + i);
			SetActive( skillTrans, true);
			
			SetSprite(GetTrans(skillTrans, "ico"), resCardSkillEntry.icon);
			
			SetQulity(GetTrans(skillTrans, "square"), resCardSkillEntry.quality);

			InitToolShowCardSkill(skillTrans, resCardSkillEntry, false);
			// 框特效
			AddFXForEquip(GetTrans(skillTrans, "square"), (int)ConstantsData.GetValue(190027), resCardSkillEntry.quality
			              , GetTrans(skillTrans, "square").GetComponent<UISprite>().localSize.x / 70);

			Transform skillNameTrans = GetTrans("txt_skillname" + i);
			SetActive(skillNameTrans, true);
			SetLabel(skillNameTrans, resCardSkillEntry.name);
		}
		
		// Hides the unused slots up to the button count; with two skills, skill2 through skill4
		// and their names are hidden.
		for (int i = lstCardID.Count; i < m_btnList.Count; i++)
		{
			SetActive(GetTrans(GetTrans("cardSkillRoot"), "skill" + i), false);
			SetActive(GetTrans("txt_skillname" + i), false);
		}
	}

	private void InitFightScore(int sort)
	{
		int iScore = 0;

		// Starts from the wake-up score plus the card's basic combat value.
		iScore = CCardSys.Instance.GetOtherCardWakeUpScore(m_currentCard, sort, 0) + CombatValue.GetCardBasicCombatByID(m_currentCard);
		
		// Soul stages also add the soul score, again with the constant plus 1.
		if (sort > 3)
		{
			Constant resConstList = (Constant)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstantList>(50037);
			iScore += (int)CCardSys.Instance.GetOtherCardSoulScore(m_currentCard, sort - 3, (int)resConstList.value + 1);
		}
		
		SetLabel(m_scoreTrans, iScore);
	}

	private void InitRightWindow()
	{
		InitAttrLabel(m_curSort);
		InitSkillIcon(m_curSort);
		InitFightScore(m_curSort);
	}
				
	private IEnumerator InitCardModel()
	{
		// For a new card, the old model is removed and an async load begins, and
		// DelayInitCardModel applies the stage effect. For the same card, the cached transform
		// gets the effects now.
		if (m_lastCardModelID != m_currentCard.m_id)
		{
			if (GetTrans("cardModelRoot").childCount != 0)
			{
				// DestroyImmediate removes the child at once, so cardModelRoot is empty before the
				// new model is parented.
				DestroyImmediate(GetTrans("cardModelRoot").GetChild(0).gameObject);
			}
			// Set before the load finishes, so switching stages meanwhile reuses the pending model
			// and does not load again.
			m_lastCardModelID = m_currentCard.m_id;

			DsyncLoadCardModel();
		}
		else
		{
			InitCardWakeUpEffect(m_cardModelTrans, m_curSort, m_currentCard.m_modelSize, m_btnList.Count);
			if (m_curSort > 3)
			{
				// Soul stages also apply the stage-3 effect on top of their own.
				InitCardWakeUpEffect(m_cardModelTrans, 3, m_currentCard.m_modelSize);
				SetLabel(GetTrans("txt_skill_title"), TextData.GetText(700044));
			}
			else
			{
				SetLabel(GetTrans("txt_skill_title"), "[ffda99]" + TextData.GetText(181012));
			}
		}

		if( m_heroLayer == -1 )
		m_heroLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans, null);
		
		Transform uiPlayerTrans = GetTrans("uiPlayerPrefab");
		NGUITools.SetLayer(uiPlayerTrans.gameObject, m_heroLayer);
		
		Camera heroCamera = GetTrans("cardCamera").camera;
		TortaDorTools.SetCameraDepth(heroCamera, m_cameraStruct.m_depth + 1);
		// The culling mask is a bit for the layer; layer 8 gives 256.
		heroCamera.cullingMask = 1 << m_heroLayer;
		
		Transform uiRoot = GetTrans("background_ui_root");
		if (uiRoot != null)
		{
			TortaDorTools.GetOrAddComponent<UIPanel>(uiRoot.gameObject);
			if (m_uibgLayer == -1)
				m_uibgLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans, null);

			// Both layers come from the same allocator and may collide; when they do, this waits
			// one frame-length and then goes on.
			if (m_heroLayer == m_uibgLayer)
				yield return new WaitForSeconds(Time.deltaTime);

			Transform bgCamera = GetTrans (uiRoot, "bgCamera");
			Camera  uibgCamera = TortaDorTools.GetOrAddComponent<Camera>(bgCamera.gameObject);
			uibgCamera.clearFlags = CameraClearFlags.Depth;
			UICamera uiCamera = TortaDorTools.GetOrAddComponent<UICamera>(bgCamera.gameObject);
			NGUITools.SetLayer(uiRoot.gameObject, m_uibgLayer);
			// The background camera sits two below the window camera's depth and the hero camera
			// one above it.
			TortaDorTools.SetCameraDepth(uibgCamera, m_cameraStruct.m_depth-2);
			uibgCamera.cullingMask = 1 << m_uibgLayer;
			uiCamera.eventReceiverMask = 1 << m_uibgLayer;
			uiCamera.enabled = true;
		}
		
		// The x value picks the name colour and y the plus suffix: y of 0 adds nothing, and y of 2
		// adds " +2".
		Vector2 quality = GetQualityByAdvLevel(m_currentCard.m_advLevel);
		
		string cardWuHunName = "";
		
		if (m_curSort <= 3)
		{
			ResCardWakeUp resWakeUpEntry = CCardSys.Instance.GetResCardWakeUp(m_currentCard.m_id, m_curSort);
			cardWuHunName = resWakeUpEntry.name;
		}
		else
		{
			// Soul stage names are always looked up at level 2.
			ResCardSoul resCardSoulEntry = CCardSys.Instance.GetResCardSoul(m_currentCard.m_id, m_curSort-3, 2);
			cardWuHunName = resCardSoulEntry.name;
		}
		
		string cardName = GetQualityColorByQuality((int)quality.x) + TortaDorTools.AssembleStr(cardWuHunName,
		                                                                                    quality.y == 0 ? "" : TortaDorTools.AssembleStr(" +",quality.y));
		SetLabel(GetTrans("cardName"), cardName);
		SetLabel(GetTrans("zdl"), TextData.GetText(TextForCode.TEXT_FOR_HANDBOOK_TuPuWindow_10, m_currentCard.m_combatValue.ToString()));
		SetSprite(GetTrans("contry"), "ico_fujiang_force" + m_currentCard.m_country);
	}


	/// <summary>
	/// Shows only the fx_pingjie_fujiang object whose index equals quality.y among 0 to 2. It then
	/// tints every particle material's _TintColor by quality.x, keeping the original alpha. Grades
	/// outside 1 to 6 keep white.
	/// </summary>
	private void InitAdvLv()
	{
		int iAdvLv = m_currentCard.m_advLevel;
		
		Vector2 quality = GetQualityByAdvLevel(m_currentCard.m_advLevel);
		
		Transform pinjieFX = GetTrans("fx_pingjie_fujiang" + (int)quality.y);
		for (int i = 0; i < 3; i++)
		{
			if (i != (int) quality.y)
			{
				SetActive(GetTrans("fx_pingjie_fujiang" + i), false);
				continue;
			}
			else
			{
				SetActive(GetTrans("fx_pingjie_fujiang" + i), true);
			}
		}
		
		Color lightColor = Color.white;
		switch ((int) quality.x)
		{
			case 1:
				lightColor = new Color(0.3882353f, 0.3882353f, 0.3882353f);
				break;
			case 2:
				lightColor = Color.green;
				break;
			case 3:
				lightColor = new Color(0.15686275f, 0.5254902f, 1f);
				break;
			case 4:
				lightColor = new Color(0.42745098f, 0.15294118f, 1f);
				break;
			case 5:
				lightColor = new Color(1, 0.6431373f, 0.10980392f);
				break;
			case 6:
				lightColor = new Color(1, 0.16078432f, 0.16078432f);
				break;
		}
		
		ParticleSystem[] lightPSArray = pinjieFX.GetComponentsInChildren<ParticleSystem>(true);
		for (int i = 0; i < lightPSArray.Length; i++)
		{
			try
			{
				Color localCl = lightPSArray[i].renderer.material.GetColor("_TintColor");
				localCl.r = lightColor.r;
				localCl.g = lightColor.g;
				localCl.b = lightColor.b;
				lightPSArray[i].renderer.material.SetColor("_TintColor", localCl);
			}
			catch{}
		}
	}

	private void DsyncLoadCardModel()
	{
		// For example, if card A loads with seq 3 and card B then takes seq 4, A's callback sees 3
		// != 4 and is dropped.
		m_currentSeq++;
		int seq = m_currentSeq;
		
		ResMonster monsterEntry = (ResMonster)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMonsterList>(m_currentCard.m_monsterID);
		CABLoadSys.Instance.StartLoadAync(monsterEntry.modelPath, RessType.RT_MonsterPrefab, delegate() 
		{
			if (seq == m_currentSeq)
			{
				DelayInitCardModel();
			}
		});
	}

	private void DelayInitCardModel()
	{
		// The old rotator is disabled before AddCardDragRotation sets one up for the new model.
		CDragRotate dr = GetTrans("cardpersonRoot").GetComponent<CDragRotate>();
		if (dr != null)
			dr.enabled = false;
		
		// Reads the model from CCardModelCache, so it relies on the load above having completed
		// for this card.
		GameObject model = (GameObject)Instantiate(CCardModelCache.GetCardModelByID(m_currentCard.m_id).m_modelGB);
		WindowRoot.AutoSizeParticle(model, m_currentCard.m_modelSize);
		
		Transform cardTrans = model.transform;
		SetActive(cardTrans, true);
		// Scale is half the screen height times the model size; a height of 720 with a size of 1.2
		// gives 432.
		GetTrans("uiPlayerPrefab").localScale = TortaDorWindowMgr.Instance.GetScreenHeight() / 2 * m_currentCard.m_modelSize * Vector3.one;
		cardTrans.parent = GetTrans("cardModelRoot");

		// Resets the local transform after parenting so the model sits at the root's origin.
		cardTrans.localPosition = Vector3.zero;
		cardTrans.localScale = Vector3.one;
		cardTrans.localEulerAngles = Vector3.zero;
		
		m_cardModelTrans = cardTrans;
		
		Transform uiPlayerTrans = GetTrans("uiPlayerPrefab");
		// NGUITools.SetLayer applies the layer to every child, so this spreads the parent's
		// current layer to the newly added model.
		NGUITools.SetLayer(uiPlayerTrans.gameObject, uiPlayerTrans.gameObject.layer);
		
		m_dragRotate = AddCardDragRotation(GetTrans("cardpersonRoot"),m_currentCard.m_id);
		
		InitCardWakeUpEffect(cardTrans, m_curSort, m_currentCard.m_modelSize);
	}
}
