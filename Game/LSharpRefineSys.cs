/*
 * Runs equipment refining: it keeps the selected equipment and works out refine stone and diamond
 * costs from resource tables and constants. It sends refine requests to the server and queues the
 * responses for the UI, which reads them back with GetResult and applies them with RefreshWeapon.
 * Auto refining is driven from SysUpdate, which sends the next request only after the previous
 * response has arrived. SetSelectItem must run before the cost, request and refresh methods,
 * because they read the static m_selectItem without a null check. It also builds the attribute
 * text shown for the selected equipment.
 */
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

public class LSharpRefineSys : ISystem
{
	/// <summary>
	/// Filled lazily by Instance from GameRoot on first access.
	/// </summary>
	public static LSharpRefineSys _instance;

	/// <summary>
	/// When true, a shortage of refine stones is paid for in diamonds, which changes the checks in
	/// CanRefine and the items built by GetTotalCost.
	/// </summary>
	public bool m_isUseGem;

	/// <summary>
	/// Static and shared by every cost and request method; replaced only through SetSelectItem.
	/// </summary>
	public static EquipData m_selectItem = null;

	public static WeaponBagItem m_bagItem = null;

	/// <summary>
	/// Item id of the refine stone, used both for the pack count and for the diamond price of one
	/// stone.
	/// </summary>
	public static int m_refineStoneID = 70040;

	public bool m_isAuto;

	private int m_addSoulValue;

	public float m_autoInterval;

	/// <summary>
	/// Time of the last auto request; StopAuto resets it to 0.
	/// </summary>
	public float m_startTime; //当前时间

	/// <summary>
	/// Gates auto refining: SysUpdate sends a new request only while this is true, and the response
	/// callback sets it back to true.
	/// </summary>
	public bool m_isGetResult;

	/// <summary>
	/// FIFO of server responses, filled by the RequestRefine callback and drained by GetResult.
	/// </summary>
	public List<SCEquipRefineRsp> m_resultQue = new List<SCEquipRefineRsp>();

	public List<EquipData> m_equipDataList;

	/// <summary>
	/// Seconds without a response before auto refining stops; it is checked only once the auto
	/// interval has also passed.
	/// </summary>
	public static readonly float m_timeOut = 3f;

	public static LSharpRefineSys Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = GameRoot.GetGameSystem<LSharpRefineSys>();
			}
			return _instance;
		}
	}

	public override void Init()
	{
		base.Init();
	}

	private int GetRefineStoneGem()
	{
		ResItem asset = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_refineStoneID);
		// The value field of the stone's item entry, used as the diamonds charged per missing
		// stone.
		return asset.value;
	}

	public override void SysUpdate()
	{
		base.SysUpdate();
		// Runs the auto logic on even frame counts only.
		if (Time.frameCount%2 != 0)
		{
			return;
		}
		if (m_autoInterval == 0)
		{
			// Loaded lazily in milliseconds and converted to seconds, so a constant of 500 gives
			// 0.5 s.
			m_autoInterval = ConstantsData.GetValue(810311)/1000f;
		}
		if (m_isAuto)
		{
			//衡量是否超时
			float delta = GameRoot.m_gameTime - m_startTime;
			if (delta >= m_autoInterval)
			{
				//当前已经收到成功的消息
				if (m_isGetResult)
				{
					// Example: interval 0.5 s and a response received, so at delta 0.6 a new
					// request goes out and the timer restarts.
					RequestRefine();
					m_startTime = GameRoot.m_gameTime;
					m_isGetResult = false;
				}
				else
				{
					// Example: interval 0.5 s and no response yet, so at delta 3.0 auto refining
					// stops.
					if (delta >= m_timeOut) //超时
					{
						StopAuto();
					}
				}
			}
		}
	}

	public void StartAutoRefine()
	{
		m_isAuto = true;
		// Starting as true lets the first eligible update send a request without waiting for a
		// response.
		m_isGetResult = true;
		// Weapon window refreshes stay off while auto refining runs; StopAuto turns them back on.
		PackSys.DidNeedRefreshWeaponWindow = false;
	}

	public void RequestRefine()
	{
		
		// CanRefine also raises the UI tip events that explain a failure.
		if (CanRefine())
		{
			CSPackageBody body = new CSPackageBody();
			body.equipRefineReq = new CSEquipRefineReq();
			body.equipRefineReq.id = m_selectItem.m_equipID.equip_id;
			body.equipRefineReq.case_id = m_selectItem.m_equipID.case_id;
			var cost = GetTotalCost();
			for (int i = 0;i < cost.Count;i++) {
				body.equipRefineReq.items.Add( cost[i] );
			}
			CNetSys.Instance.SendNetMsg(CS_CMD.CS_CMD_EQUIP_REFINE, body, (SCPackage msg) =>
			{
				// The response is queued before the event fires, so a handler can pull it with
				// GetResult.
				m_resultQue.Add(msg.body.equipRefineRsp);
				m_isGetResult = true;
				// A zero is_success keeps auto refining going; any other value stops it, so auto
				// continues only across failed attempts.
				if (msg.body.equipRefineRsp.is_success == 0)
				{
					m_isGetResult = true;	//打破失败
				}
				else
				{
					StopAuto();
				}
				// A nonzero case_id from the server replaces the local one, and the next request
				// sends it.
				if (msg.body.equipRefineRsp.case_id != 0)
				{
					m_selectItem.m_equipID.case_id = msg.body.equipRefineRsp.case_id;
				}
				EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefineResult);
			},true,(SCPackage msg)=>
			{
				// 超时
				StopAuto(true);
			});
		}
		else
		{
			// When a check fails during auto refining, the UI is told it stopped without error and
			// the window refreshes; auto is cleared in either case.
			if (m_isAuto)
			{
				EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefineStopAuto,false);
				EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshWeaponWindow);
			}
			m_isAuto = false;
		}
	}

	public void StopAuto(bool isError = false)
	{
		m_isAuto = false;
		m_startTime = 0;
		PackSys.DidNeedRefreshWeaponWindow = true;
		EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefineStopAuto,isError);
	}

	public void SetSelectItem(WeaponBagItem item)
	{
		m_bagItem = item;
		m_selectItem = item.m_equip;
	}

	public ResRefine GetRefineData(int refineLv)
	{
		return (ResRefine)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResRefineList>(refineLv);
	}

	public int GetPercent(int refineLv)
	{
		ResRefine data = (ResRefine)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResRefineList>(refineLv);
		if (data == null)
		{
			return 0;
		}
		// Integer division, so a ratio of 255 gives 25.
		return data.ratio/10;
	}

	/// <summary>
	/// Adds one colored line for each positive base attribute, in a fixed order, each showing the
	/// same refine percent; the trailing newline is then removed.
	/// </summary>
	public string GetCurrentRefineText(EquipData item = null)
	{
		if (item == null)
		{
			item = m_selectItem;
		}
		if (item == null)
		{
			return "";
		}
		string str = "";
		string temp = "";

		temp = GetWeaponAttrText(str, 1014, item.m_baseAttr.hp, item); // 生命
		if (temp != "")
		{
			str = str + temp + "\n";
		}
		temp = GetWeaponAttrText(str, 1016, item.m_baseAttr.attack, item);
		if (temp != "")
		{
			str = str + temp + "\n";
		}
		temp = GetWeaponAttrText(str, 1018, item.m_baseAttr.defense, item);
		if (temp != "")
		{
			str = str + temp + "\n";
		}
		temp = GetWeaponAttrText(str, 1019, item.m_baseAttr.magicDefense, item);
		if (temp != "")
		{
			str = str + temp + "\n";
		}
		temp = GetWeaponAttrText(str, 1021, item.m_baseAttr.crit, item);
		if (temp != "")
		{
			str = str + temp + "\n";
		}
		temp = GetWeaponAttrText(str, 1020, item.m_baseAttr.hit, item);
		if (temp != "")
		{
			str = str + temp + "\n";
		}
		temp = GetWeaponAttrText(str, 1015, item.m_baseAttr.dodge, item);
		if (temp != "")
		{
			str = str + temp + "\n";
		}
		if (str.EndsWith("\n"))
		{
			str = str.Remove(str.Length - 1, 1);
		}
		return str;
	}

	/// <summary>
	/// Returns null for null equipment, otherwise the attribute names with placeholders stripped,
	/// only for positive attributes.
	/// </summary>
	public List<string> GetAttrStringList(EquipData equip)
	{
		if (equip == null)
		{
			return null;
		}
		List<string> str = new List<string>();
		if (equip.m_baseAttr.hp > 0)
		{
			str.Add(GetPureAttrText(1014));
		}
		if (equip.m_baseAttr.attack > 0)
		{
			str.Add(GetPureAttrText(1016));
		}
		if (equip.m_baseAttr.defense > 0)
		{
			str.Add(GetPureAttrText(1018));
		}
		if (equip.m_baseAttr.magicDefense > 0)
		{
			str.Add(GetPureAttrText(1019));
		}
		if (equip.m_baseAttr.crit > 0)
		{
			str.Add(GetPureAttrText(1021));
		}
		if (equip.m_baseAttr.hit > 0)
		{
			str.Add(GetPureAttrText(1020));
		}
		if (equip.m_baseAttr.dodge > 0)
		{
			str.Add(GetPureAttrText(1015));
		}
		return str;
	}

	private string GetPureAttrText(int textID)
	{
		string str = TextData.GetText(textID);
		// Removes the #STR0# and #STR1# placeholders.
		for (int i = 0;i < 2;i++) {
			str = str.Replace("#STR"+i+"#","");
		}
		return str;
	}

	private string GetWeaponAttrText(string text, int attrTextID, int attrValue, EquipData item)
	{
		// An empty result tells GetCurrentRefineText to skip that attribute.
		if (attrValue > 0)
		{
			int percent = GetPercent(item.m_refine_level);
			text = "[f6b202]" + TextData.GetText(attrTextID, ": ", percent + "%");
			return text;
		}
		return "";
	}

	//取得消耗的强化石数量
	public float GetRefineStoneCost()
	{
		ResRefine data = (ResRefine)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResRefineList>(m_selectItem.m_refine_level);
		if (data == null)
		{
			return 0;
		}
		// Table cost × equipment costc × constant 810309; for example 2 × 3 × 1 gives 6 stones.
		return data.cost * m_selectItem.m_tableData.costc * ConstantsData.GetValue(810309);
	}

	public int GetCurrentGemCost()
	{
		// Missing stones times the diamond price of one stone; the cast drops any fraction.
		int lackedNum = (int)GetLackedRefineCost();
		return lackedNum * GetRefineStoneGem();
	}

	public bool IsLackOfRefineStone()
	{
		return GetLackedRefineCost() > 0;
	}

	public float GetLackedRefineCost()
	{
		int count = (int)GetRefineStoneCost();
		int ownCount = GetPackRefineStoneNum();
		int lackedNum = count - ownCount;
		// Clamped at zero. Example: need 6 and own 4 gives 2; own 8 gives 0.
		lackedNum = lackedNum < 0 ? 0 : lackedNum;
		return lackedNum;
	}

	public int GetPackRefineStoneNum()
	{
		Item item = PackSys.CreateInstance().GetItem(m_refineStoneID);
		int ownCount = 0;
		if (item != null)
		{
			ownCount = item.m_own;
		}
		return ownCount;
	}

	public bool CanRefine()
	{
		int refineLv = m_selectItem.m_refine_level;
		bool isOk = false;
		// Level cap from a constant; at or above it, tip 192005 is shown and no cost check runs.
		if (refineLv >= ConstantsData.GetValue(810304)) //强化等级上限
		{
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefineShowTips, 192005);
			return false;
		}
		if (m_isUseGem)
		{
			// In gem mode only the diamond price of the missing stones is compared; with no
			// shortage that price is 0 and the check passes.
			float cost = GetCurrentGemCost();
			float own = PackSys.CreateInstance().GetDiamond();
			isOk = cost <= own;
			if (!isOk)
			{
				EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefineLackOfGem);
			}
		}
		else
		{
			int count = (int)GetRefineStoneCost();
			float ownCount = GetPackRefineStoneNum();
			isOk = count <= ownCount;
			if (!isOk)
			{
				EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefineShowTips, 192008);
			}
		}
		return isOk;
	}

	public bool DidHasEnoughGem()
	{
		float cost = GetCurrentGemCost();
		float own = PackSys.CreateInstance().GetDiamond();
		return cost <= own;
	}

	public bool CanShowRefineEquip(EquipData equip)
	{
		if (equip == null)
		{
			return false;
		}
		if (equip.m_tableData == null)
		{
			return false;
		}

		// Shown when quality and star both meet their thresholds, or when quality alone meets the
		// higher threshold 810413.
		return (equip.m_tableData.quality >= ConstantsData.GetValue(810310) 
			&& ConstantsData.GetValue(810305) <= equip.m_tableData.star) 
			|| equip.m_tableData.quality >= ConstantsData.GetValue(810413);
	}

	//@direct, -1:取得上一个，　1:取得下一个
	public EquipData FindNextEquip(int direct)
	{
		// The body equipment list is re-read on every call.
		m_equipDataList = EquipSys.Instance.GetBodyEquips();
		if (m_equipDataList == null)
		{
			return null;
		}
		// Position 0 means not equipped, so unequipped items have no neighbours.
		if (m_selectItem.m_pos == 0)
		{
			return null;
		}
		int total = m_equipDataList.Count;
		EquipData data = null;
		// Walks in the given direction from the selected item, returning the first non-null entry
		// that passes CanShowRefineEquip, or null. If the item is missing, IndexOf gives -1:
		// forward starts at 0, backward never runs.
		for (int i = m_equipDataList.IndexOf(m_selectItem) + direct;i>=0 && i < total;i+= direct)
		{
			data = m_equipDataList[i];
			if (data == null)
			{
				continue;
			}
			if (CanShowRefineEquip(data))
			{
				break;
			}
			data = null;
		}
		return data;
	}

	public EquipData GetEquipByPos(int nextPos)
	{
		Dictionary<int, List<EquipData>> weaponDic = EquipSys.Instance.GetEquipDatas();
		if (!weaponDic.ContainsKey(nextPos))
		{
			return null;
		}
		List<EquipData> equipList = weaponDic[nextPos];
		if (equipList == null || equipList.Count <= 0)
		{
			return null;
		}
		// Returns the first equipment listed at that position.
		return equipList[0];
	}

	public bool IsOnBody(EquipData equip)
	{
		return equip.m_pos != 0;
	}

	private List<BagItem> GetTotalCost()
	{
		List<BagItem> items = new List<BagItem>();
		BagItem gemCost = null;
		// Gem mode with a shortage sends diamonds for the shortage plus every stone owned.
		// Example: need 6, own 4, price 10 sends 20 diamonds and 4 stones. Otherwise the full
		// stone cost is sent.
		if (m_isUseGem && IsLackOfRefineStone())
		{
			int lackedGem = GetCurrentGemCost();	//钻石的缺口
			// If the stone price is 0, the list stays empty.
			if (lackedGem > 0)
			{
				gemCost = new BagItem();
				gemCost.id = 100030; //钻石
				gemCost.num = lackedGem;
				gemCost.source = PackSys.CreateInstance().GetItemByID(gemCost.id).source;
				items.Add(gemCost);
				//强化石
				int ownNum = GetPackRefineStoneNum();	//玩家拥有数
				if (ownNum > 0)
				{
					gemCost = new BagItem();
					gemCost.id = m_refineStoneID;
					gemCost.num = ownNum;
					gemCost.source = PackSys.CreateInstance().GetItemByID(m_refineStoneID).source;
					items.Add(gemCost);
				}
			}
		}
		else
		{
			gemCost = new BagItem();
			gemCost.id = m_refineStoneID;
			gemCost.num = (int)GetRefineStoneCost();
			gemCost.source = PackSys.CreateInstance().GetItemByID(m_refineStoneID).source;
			items.Add(gemCost);
		}
		return items;
	}

	public int GetMaxExp(int refineLv)
	{
		ResRefine data = (ResRefine)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResRefineList>(refineLv);
		if (data == null)
		{
			return 0;
		}
		return data.maxluck;
	}

	public SCEquipRefineRsp GetResult()
	{
		// Oldest response first; null when the queue is empty.
		if (m_resultQue.Count > 0)
		{
			SCEquipRefineRsp i = m_resultQue[0];
			m_resultQue.RemoveAt(0);
			return i;
		}
		return null;
	}

	public void RefreshWeapon(SCEquipRefineRsp result, bool neeShowScoreChange = true)
	{
		// Exp and timeout are copied whether or not the attempt succeeded.
		m_selectItem.m_refine_exp = result.exp;
		m_selectItem.m_refine_timeout = result.timeout;
		if (result.is_success == 1)
		{
			// The total attack combat is read before and after the level-up, and the change is
			// shown only when asked for, when it differs and when the item is equipped.
			int prevAttackCombat = CombatValue.GetCurrentTotalAttackCombat();
			m_selectItem.m_refine_level += 1;
			m_selectItem.UpdateSelfWashValue();
			CombatValue.ReCalAttack(true);
			int currentAttackCombat = CombatValue.GetCurrentTotalAttackCombat();
			if (prevAttackCombat != currentAttackCombat)
			{
				if (neeShowScoreChange && IsOnBody(m_selectItem))
				{
					CombatValue.HandleAttackCombatChange(prevAttackCombat, currentAttackCombat);
				}
			}
			CombatValue.ReCalAttack(false);
		}
	}
}
