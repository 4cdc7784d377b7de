/*
 * Shows the result of a tower trial fight: state 1 is the defeat panel with the resurrection cost,
 * and state 0 is the victory panel with the level, fight time and the level's first reward. The
 * static m_curLevel and m_skipLevel are set from outside through CurLevel and SkipLevel. Unless
 * every level is passed, the RefreshSkip coroutine uses up m_skipLevel and advances m_curLevel
 * through an animated skip bar. It then plays the next-level tweens, fills the buff cards, and
 * finally shows the combat comparison and buttons. From there the player can pick buffs, which
 * re-rates combat value, request the next fight, or exit to the main city.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>
/// 试炼胜利面板
/// </summary>
public class TowerWinWindow : WindowRoot
{
	/// <summary>
	/// Blocks repeated Play_btn requests. It is reopened on every open, by either request callback,
	/// or by a 3-second timer, whichever comes first.
	/// </summary>
	bool m_canClickStartBtn = true;

	#region 重载方法

	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open, false, -1, false);
		
		base.InitWindow(open, state);

		if (open)
		{
			// A zero level or abnormal combat data aborts the open: the window closes itself and
			// the game returns to the main city. Because the nested call has open false, it does
			// not recurse further.
			if (m_curLevel == 0 || TowerSys.Instance.CheckCombatDataAbnormal())
			{
				InitWindow(false);
				GameRoot.Instance.ChangeState(EGameStateType.MainCityState);
				return;
			}

			m_canClickStartBtn = true;
			InitWindowDetail(state);
		}
	}

	/// <summary>初始化面板界面</summary>
	void InitWindowDetail(int state)
	{
		SetActive(m_defeatTrans, state == 1);
		SetActive(m_victoryTrans, state == 0);

		// 先禁用动画（会使按钮无事件），后根据状态开启
		DisableTween();

		// 0-胜利，1-失败，
		if (state == 0)
		{
			// When every level is passed, the shown level is set to the highest level of the
			// current difficulty before any label is drawn.
			if (TowerSys.Instance.CheckIsPassAllLevel())
			{
				m_curLevel = (int)TowerSys.Instance.GetMaxLevel(TowerSys.Instance.GetCurDifficult());
			}

			RefreshLevel();

			RefreshTime();

			// Draws the reward and button choices with the button bar hidden. The bar is shown at
			// once only in the all-passed case below; otherwise RefreshSkip reveals it at the end.
			RefreshNoSkip(false);

			if (TowerSys.Instance.CheckIsPassAllLevel())
			{
				SetActive(m_btnTrans, true);
			}
			else
			{
				// 连跳开始顺序
				// 1、盖板
				// 2、移动至极限
				// 3、盖板显示（至详细界面）
				// 隐藏按钮
				SetActive(m_btnTrans, false);
				// 重置动画
				ResetAnim();
				// The coroutine changes m_curLevel as it runs, so the level drawn by RefreshLevel
				// above is the one before any skip.
				StartCoroutine(RefreshSkip());
			}
			SoundManager.instance.PlaySounds(EnumCommonSounds.ES_LevelEndVictory);
		}
		else if (state == 1)
		{
			// Defeat shows only the level, message and resurrection cost, and restarts no tweens.
			RefreshDefeat();

			SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_Lose);
		}
	}

	/// <summary>重置动画面板（至调整完成状态）</summary>
	void ResetAnim()
	{
		// 盖板渐变动画
		TweenAlpha ta = m_nextRootTrans.GetComponent<TweenAlpha>();
		// Each tween is rewound only if it is present. Enabling the tweens is left to
		// RefreshNextLevelAndBuf.
		if (ta != null)
		{
			ta.ResetToBeginning();
		}

		// 操作按键移出动画
		TweenPosition tpBottom = m_skipTrans.GetComponent<TweenPosition>();
		if (tpBottom != null)
		{
			tpBottom.ResetToBeginning();
		}

		// 层数移动动画
		Transform curLevelTrans = GetTrans("current_level");
		TweenPosition tp = curLevelTrans.GetComponent<TweenPosition>();
		if (tp != null)
		{
			tp.ResetToBeginning();
		}
	}

	/// <summary>禁用动画面板（至调整完初态）</summary>
	void DisableTween()
	{
		// 盖板渐变动画
		UIWidget widget = m_nextRootTrans.GetComponent<UIWidget>();
		if (widget != null)
		{
			// Zero alpha hides the next-level cover until its TweenAlpha is replayed.
			widget.alpha = 0f;
		}
		TweenAlpha ta = m_nextRootTrans.GetComponent<TweenAlpha>();
		if (ta != null)
		{
			ta.enabled = false;
		}

		// 操作按键移出动画
		TweenPosition tpBottom = m_skipTrans.GetComponent<TweenPosition>();
		if (tpBottom != null)
		{
			tpBottom.enabled = false;

			// 显示
			m_skipTrans.localPosition = tpBottom.from;
		}

		// 层数移动动画
		Transform curLevelTrans = GetTrans("current_level");
		TweenPosition tp = curLevelTrans.GetComponent<TweenPosition>();
		if (tp != null)
		{
			tp.enabled = false;
		}
	}

	/// <summary>创建面板</summary>
	protected override void CreateWindow()
	{
		base.CreateWindow();

		// 翻牌等待刷新
		SetLabelVN("next_root/buff/num", 500162, true);

		// 赋值ui
		SetUIElement();
	}

	/// <summary>设置各元素</summary>
	void SetUIElement()
	{
		// m_titleTrans and m_timeTrans first hold the level and the fight time. RefreshCombatValue
		// later reuses them for the current and recommended combat values.
		m_titleTrans = GetTrans(GetTrans("victory_window"), "label_dangqian");
		m_timeTrans = GetTrans(GetTrans("victory_window"), "label_tuijian");

		m_dropTrans = GetTrans("drop");
		m_skipTrans = GetTrans("skip");

		m_fxshengliTrans = GetTrans("fx_ui_yayun_shengli");

		m_btnTrans = GetTrans("btn_below");

		m_victoryTrans = GetTrans("victory_window");
		m_defeatTrans = GetTrans("defeat_window");

		m_1reTrans = GetTrans("1_re");

		m_defeatLabelTrans = GetTrans(m_defeatTrans, "label");
		m_defeatTitleTrans = GetTrans(m_defeatTrans, "title");

		m_nextRootTrans = GetTrans("next_root");
	}

	/// <summary>点击</summary>
	protected override void HandleWidgetClick(GameObject gb)
	{
		// Rejected clicks also skip the buff check after the switch.
		if (!CheckBtnCanClick(gb))
		{
			return;
		}

		base.HandleWidgetClick(gb);
		// After this switch, every click, whatever its name, is also tested as a buff card by
		// IsClickBuff.
		switch (gb.name)
		{
			case "GiveUp_btn":
			case "Exit_btn":
			case "Back_btn":
				{
					OnExitBtnClicked();
					break;
				}

			case "Play_btn":
				{
					OnPlayBtnClicked();
					break;
				}

			case "revive_btn":
				{
					OnReviveClicked();
					break;
				}
		}

		// 点击buff类
		IsClickBuff(gb);
	}

	/// <summary>选择退出</summary>
	void OnExitBtnClicked()
	{
		// 重置
		TowerSys.Instance.ResetBuffs();

		// 退出
		InitWindow(false);
		GameRoot.Instance.ChangeState(EGameStateType.MainCityState);
	}

	/// <summary>选择前进</summary>
	void OnPlayBtnClicked()
	{
		if (m_canClickStartBtn)
		{
			// The flag is cleared before the request, so another click during the round trip does
			// nothing.
			m_canClickStartBtn = false;
			// 通知服务器端，进行扣费操作
			TowerSys.Instance.ReqStartFight(true, (msg) => 
				{
					// Both request callbacks reopen the button, and the timer below does the same
					// after 3 seconds even if neither callback has fired.
					m_canClickStartBtn = true;
				}, () =>
				{
					m_canClickStartBtn = true;
				});

			// 延迟，防止狂点
			TimerSys.Instance.AddTimerEventByLeftTime(() =>
				{
					m_canClickStartBtn = true;
				}, 3.0f);
		}
	}

	/// <summary>选择复活</summary>
	void OnReviveClicked()
	{
		// 请求复活
		TowerSys.Instance.ReqResurrection(msg =>
		{

			// 关闭面板
			InitWindow(false);

			// 复活
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimeRevive, true);
		});
	}
	#endregion

	#region 【试炼结果界面】

	/// <summary>当前层次与推荐战力</summary>
	UnityEngine.Transform m_titleTrans;

	/// <summary>完成时间与战力对比</summary>
	UnityEngine.Transform m_timeTrans;

	/// <summary>完成后掉落物</summary>
	UnityEngine.Transform m_dropTrans;

	/// <summary>跳帧操作栏</summary>
	UnityEngine.Transform m_skipTrans;

	/// <summary>特效盖板</summary>
	UnityEngine.Transform m_fxshengliTrans;

	/// <summary>最底部按钮栏</summary>
	UnityEngine.Transform m_btnTrans;

	/// <summary>试炼胜利界面</summary>
	UnityEngine.Transform m_victoryTrans;
	/// <summary>试炼失败界面</summary>
	UnityEngine.Transform m_defeatTrans;

	/// <summary>复活扣除花费</summary>
	UnityEngine.Transform m_1reTrans;

	UnityEngine.Transform m_defeatLabelTrans;
	UnityEngine.Transform m_defeatTitleTrans;

	UnityEngine.Transform m_nextRootTrans;

	/// <summary>
	/// Shared across instances and set from outside. RefreshSkip counts it down past zero; for
	/// example, 2 ends as -1.
	/// </summary>
	static int m_skipLevel = 0;
	public static int SkipLevel
	{
        get { return TowerWinWindow.m_skipLevel; }
        set { TowerWinWindow.m_skipLevel = value; }
	}

	/// <summary>
	/// The level the panel shows. A value of 0 makes InitWindow refuse to open, and RefreshSkip
	/// advances it by the skip count plus one.
	/// </summary>
	static int m_curLevel = 0;
	public static int CurLevel
	{
        get { return TowerWinWindow.m_curLevel; }
        set { TowerWinWindow.m_curLevel = value; }
	}

	#region 刷新面板信息

	void RefreshLevel()
	{
		SetLabel(GetTrans("title_dangqian"), TextData.GetText(170044));
		// Text 170008 is filled with m_curLevel, and RefreshDefeat reuses the same text for the
		// defeat title.
		SetLabel(m_titleTrans, "[f6b202]" + TextData.GetText(170008, new string[] { m_curLevel.ToString() }));
	}

	void RefreshTime()
	{
		SetLabel(GetTrans("title_tuijian"), TextData.GetText(170045));
		int time = TowerSys.Instance.GetFightTime();
		SetLabel(m_timeTrans, "[05d300]" + TortaDorTools.GetTimeStrMinSec(time));
	}

	IEnumerator RefreshSkip()
	{
		// 等待一段时间后才开始（避免连跳速度过快，不伤人）
		// 时间：0.8s
		yield return new WaitForSeconds(0.8f);

		{
			// 初始刷新
			SetActive(m_dropTrans, false);

			UIPanel uiPanel = m_skipTrans.GetComponent<UIPanel>();
			// The panel's starting alpha is kept so that each skipped level can restore it after
			// the fade.
			float skipAlpha = uiPanel.alpha;
			Transform dropTrans = GetTrans(m_skipTrans, "drop");
			Transform nodropTrans = GetTrans(m_skipTrans, "nodrop");
			Transform labelTrans = null;
			Transform levelTrans = null;

			string passText = TextData.GetText(170009); // "通过第"
			string noRewardText = TextData.GetText(170010); // "奖励不显示"

			// 连续跳层（转接动画）
			while (m_skipLevel-- > 0)
			{
				// The post-decrement in the loop test runs the body once per skipped level. With
				// m_skipLevel 2 and m_curLevel 5, the bar shows 6 then 7, the field ends at -1,
				// and the step after the loop lands on 8.
				m_curLevel++;

				SetActive(m_skipTrans, true);
				SetActive(m_btnTrans, false);

				// Picks the drop or no-drop row for the new level and returns its label and value
				// transforms through ref.
				RefreshSkip_(ref dropTrans, ref nodropTrans, ref labelTrans, ref levelTrans);
				SetLabel(labelTrans, passText);

				SoundManager.instance.PlaySounds(EnumFightCommonSounds.UI_xiayiceng);

				yield return new WaitForSeconds(0.8f);

				// 缩放至0.03，显示跳转界面
				uiPanel.alpha = 0.03f;

				// The alpha is lowered, the bar hidden and the alpha restored without a yield in
				// between, which leaves the bar ready for the next level.
				SetActive(m_skipTrans, false);
				uiPanel.alpha = skipAlpha;
			}

			{
				// 跳转至界面
				m_curLevel++;

				// The final step also advances the level and shows it with the no-reward text,
				// held for 1 second instead of 0.8.
				SetActive(m_skipTrans, true);
				RefreshSkip_(ref dropTrans, ref nodropTrans, ref labelTrans, ref levelTrans);
				SetLabel(labelTrans, noRewardText);
				SetLabel(levelTrans, m_curLevel);

				SoundManager.instance.PlaySounds(EnumFightCommonSounds.UI_xiayiceng);
				
				yield return new WaitForSeconds(1f);
			}

			// 刷新信息
			RefreshNextLevelAndBuf();

			// 等待动画播完后显示战力值和按钮
			yield return new WaitForSeconds(0.8f);
			// Combat values and buttons appear only after the tweens started by
			// RefreshNextLevelAndBuf have run for 0.8 seconds.
			RefreshCombatValue();
			SetActive(m_btnTrans, true);
			RefreshBtns();
		}
	}

	void RefreshSkip_(ref Transform dropTrans, ref Transform nodropTrans, ref Transform labelTrans, ref Transform levelTrans)
	{
		// Only the first reward entry is shown. A missing config or an empty reward list falls
		// back to the no-drop row.
		zenrelin.ResTower resTower = TowerSys.Instance.GetTowerConfig(m_curLevel);
		if (resTower != null && resTower.reward != null && resTower.reward.Count > 0)
		{
			SetActive(dropTrans, true);
			SetActive(nodropTrans, false);

			// The row root doubles as the label target, while its value child gets the level
			// number.
			labelTrans = dropTrans;

			zenrelin.ResItem item = ResourceSys.Instance.GetEntry<zenrelin.ResItemsList>(resTower.reward[0].id) as zenrelin.ResItem;
			RefreshReward(dropTrans, item, resTower.reward[0].number);

			levelTrans = GetTrans(dropTrans, "value");
		}
		else
		{
			SetActive(dropTrans, false);
			SetActive(nodropTrans, true);

			labelTrans = nodropTrans;
			levelTrans = GetTrans(nodropTrans, "value");
		}
		SetLabel(levelTrans, m_curLevel);
	}

	void RefreshNoSkip(bool showBtn)
	{
		SetActive(m_skipTrans, false);
		SetActive(m_btnTrans, showBtn);
		RefreshBtns();

		// Reads the config for m_curLevel as it stands before RefreshSkip advances it.
		zenrelin.ResTower resTower = TowerSys.Instance.GetTowerConfig(m_curLevel);
		if (resTower.reward.Count > 0)
		{
			SetActive(m_dropTrans, true);

			zenrelin.ResItem item = ResourceSys.Instance.GetEntry<zenrelin.ResItemsList>(resTower.reward[0].id) as zenrelin.ResItem;
			RefreshReward(m_dropTrans, item, resTower.reward[0].number);
		}
		else
		{
			SetActive(m_dropTrans, false);
		}
	}

	void RefreshBtns()
	{
		// 没通关最后一关，有下一步
		if (!TowerSys.Instance.CheckIsPassAllLevel())
		{
			// 退出和前进
			Transform exitBtnTrans = GetTrans(m_btnTrans, "Back_btn");
			// If not every level is passed, Back_btn is hidden and Exit_btn and Play_btn are
			// shown; if all are passed, only Back_btn is shown. The visibility of m_btnTrans
			// itself is left to the caller.
			SetActive(exitBtnTrans, false);
			Transform nextBtnTrans = GetTrans(m_btnTrans, "Exit_btn");
			SetActive(nextBtnTrans, true);
			Transform playBtnTrans = GetTrans(m_btnTrans, "Play_btn");
			SetActive(playBtnTrans, true);
		}
		else
		{
			// 退出
			Transform exitBtnTrans = GetTrans(m_btnTrans, "Back_btn");
			SetActive(exitBtnTrans, true);
			Transform nextBtnTrans = GetTrans(m_btnTrans, "Exit_btn");
			SetActive(nextBtnTrans, false);
			Transform playBtnTrans = GetTrans(m_btnTrans, "Play_btn");
			SetActive(playBtnTrans, false);
		}
	}

	/// <summary>刷新完成后掉落物信息</summary>
	void RefreshReward(Transform rewardTrans, zenrelin.ResItem item, int num)
	{
		Transform rewardUseTrans = GetTrans(rewardTrans, "use_tips");

		Transform rewardFxTrans = GetTrans (rewardTrans, "fx_jiesuan_huode");

		Transform rewardInfoTrans = GetTrans(rewardTrans, "icon");
		Transform rewardNumTrans = GetTrans(rewardInfoTrans, "txt_num");
		Transform rewardQulityTrans = GetTrans(rewardInfoTrans, "icon_bg");

		// 是否应用（可装备）
		SetActive(rewardUseTrans, CCardSys.Instance.CheckItemCanEquip(item.ID));
        // The effect is shown for every reward, while the use tip depends on whether the card
        // system lets the item be equipped.
        SetActive(rewardFxTrans, true);

		// 显示掉落物icon
		LoadIcon(rewardInfoTrans, item.icon);
		// A count of 0 or less hides the number; a count of 3, for example, shows as a coloured 3.
		if (num > 0)
		{
			SetActive(rewardNumTrans, true);
			SetLabel(rewardNumTrans, "[ffe1ad]" + num);
		}
		else
		{
			SetActive(rewardNumTrans, false);
		}

		// 显示掉落物品质
		SetItemQulity(rewardQulityTrans, item);
		InitToolShowItem(rewardInfoTrans, item, false);
	}

	/// <summary>刷新失败界面</summary>
	void RefreshDefeat()
	{
		SetLabel(m_defeatTitleTrans, TextData.GetText(170008, new string[] { m_curLevel.ToString() }));
		SetLabel(m_defeatLabelTrans, TextData.GetText(170024));

		// 复活消耗
		SetLabel(m_1reTrans, TowerSys.Instance.GetResurrectionCost());
	}

	/// <summary>刷新前往下一层界面盖板和buff</summary>
	void RefreshNextLevelAndBuf()
	{
		// 更新buff
		RefreshBuffs();
		
		// 播动画
		TweenAlpha ta = m_nextRootTrans.GetComponent<TweenAlpha>();
		if (ta != null)
		{
			// DisableTween left these tweens disabled, so each one is enabled, rewound and played
			// forward from its start.
			ta.enabled = true;
			ta.ResetToBeginning();
			ta.PlayForward();
		}

		// 操作按键移出动画
		TweenPosition tpSkip = m_skipTrans.GetComponent<TweenPosition>();
		if (tpSkip != null)
		{
			tpSkip.enabled = true;

			tpSkip.ResetToBeginning();
			tpSkip.PlayForward();
		}

		// 层数移动动画
		Transform curLevelTrans = GetTrans("current_level");
		TweenPosition tp = curLevelTrans.GetComponent<TweenPosition>();
		if (tp != null)
		{
			tp.enabled = true;

			tp.ResetToBeginning();
			tp.PlayForward();
		}
	}
	#endregion

	#region 【选择buff】

	/// <summary>刷新试炼结果上的buff</summary>
	void RefreshBuffs()
	{
		// 翻牌buff
		List<TowerBuffData> tbds = TowerSys.Instance.GetCurFightBuffs();
		// Buff t goes to the card named Btn_buff(t+1), so the first buff fills Btn_buff1. Cards
		// beyond the list keep their previous content.
		for (int t = 0; t < tbds.Count; t++)
		{
			Transform trans = GetTrans("Btn_buff" + (t + 1));
			RefreshBuff(trans, tbds[t]);
		}

		SetLabel(GetTrans("next_root/buff/num"), TextData.GetText(171055));
	}

	/// <summary>刷新buff</summary>
	void RefreshBuff(Transform trans, TowerBuffData tbd)
	{
		zenrelin.ResBuff rb = ResourceSys.Instance.GetEntry<zenrelin.ResBuffList>(tbd.m_id) as zenrelin.ResBuff;

		// An unknown buff id leaves its card unchanged.
		if (rb == null)
		{
			return;
		}

		Transform iconTrans = GetTrans(trans, "BuffIcon");
		Transform selectedTrans = GetTrans(trans, "seleted");
		Transform buffLabelTrans = GetTrans(trans, "BuffLabel");
		Transform priceTrans = GetTrans(trans, "cost");
		Transform priceLabelTransf = GetTrans(priceTrans, "num");

		LoadIcon(iconTrans, rb.buffico);
		SetLabel(buffLabelTrans, rb.remark);

		// 锁定状态
		SetActive(selectedTrans, tbd.m_selected);

		// 更新价格
		SetLabel(priceLabelTransf, tbd.m_price);
	}

	/// <summary>点击buff类组件</summary>
	bool IsClickBuff(GameObject go)
	{
		// 前缀字符串
		string prefix = "Btn_buff";
		// The name must be longer than the prefix, so a plain Btn_buff is not a card. The rest of
		// the name is parsed as a 1-based number; for example, Btn_buff3 gives index 2.
		if (go.name.Length > prefix.Length && go.name.Substring(0, prefix.Length).Equals(prefix))
		{
			int btnIndex = int.Parse(go.name.Substring(prefix.Length));
			OnClickBuff(btnIndex - 1);
			return true;
		}
		return false;
	}

	/// <summary>点击buff方法</summary>
	/// <param name="buffIndex">buff下标，从0开始</param>
	void OnClickBuff(int buffIndex)
	{
		// 计算原战力值（以便后续做出更新）
		int curAttackValue = TowerSys.Instance.GetCurCombatValue();

		// 选择个数，1个，2个，3个，加上本身AtkCP（具体算规则单独写，统一去TowerSys中，TowerSys要算类似战力值的方法，可参考CombatValue.GetHeroAttackCombat）
		bool ok = TowerSys.Instance.SelectBuff(buffIndex);

		// A failed selection shows a tip and leaves the cards and combat labels as they were.
		if (!ok)
		{
			// 选择个数满了
			WindowRoot.ShowTips(TextData.GetText(170026));
			return;
		}

		RefreshBuffs();

		// 更新战斗力
		RefreshCombatValue();

		//播放个数字增加动画
		int curAttackValueNew = TowerSys.Instance.GetCurCombatValue();
		// The values read before and after SelectBuff drive the number animation, so the first
		// read must stay ahead of the selection.
		CombatValue.HandleAttackCombatChange(curAttackValue, curAttackValueNew);
	}

	/// <summary>刷新战力值</summary>
	void RefreshCombatValue()
	{
		// Both title labels switch from level and time to combat texts, even when a lookup below
		// fails and returns early.
		SetLabel(GetTrans("title_dangqian"), TextData.GetText(170042));

		SetLabel(GetTrans("title_tuijian"), TextData.GetText(170043));

		// Uses the lookup without a level argument, unlike RefreshSkip_ and RefreshNoSkip, which
		// pass m_curLevel.
		zenrelin.ResTower rt = TowerSys.Instance.GetTowerConfig();

		if (rt == null)
		{
			return;
		}

		// 总战斗力
		// 颜色对比关系
		zenrelin.ResScoreSuppress rss = ResourceSys.Instance.GetEntry<zenrelin.ResScoreSuppressList>(CAccMgr.Instance.Level) as zenrelin.ResScoreSuppress;

		// The colour factors are looked up by account level; if none are found, no value is drawn.
		if (rss == null)
		{
			return;
		}

		int value = TowerSys.Instance.GetCurCombatValue();

		// The colour is red when value × red < recommended, otherwise green when value × green >
		// recommended, otherwise yellow. For example, value 1000 with recommended 1500 and red
		// factor 1 gives 1000 < 1500, so red. With recommended 900 and green factor 1, it is
		// green.
		int recValue = rt.CP;

		// 按照红黄绿分三类显示
		if (value * rss.red < recValue)
		{
			// 红
			SetLabel(m_timeTrans, "[ff0e0e]" + recValue);
		}
		else
		{
			if (value * rss.green > recValue)
			{
				// 绿
				SetLabel(m_timeTrans, "[05d300]" + recValue);
			}
			else
			{
				// 黄
				SetLabel(m_timeTrans, "[ffe1ad]" + recValue);
			}
		}
		
		// m_titleTrans now shows the player's current combat value in a single fixed colour.
		SetLabel(m_titleTrans, "[ffe1ad]" + value);
	}
	#endregion

	#endregion
}
