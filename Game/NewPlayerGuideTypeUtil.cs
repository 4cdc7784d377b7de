/*
 * Maps guide condition and execution enum values to the classes that implement them, and creates a
 * new instance on each lookup. The static constructor fills both maps once before any method runs,
 * and no shown code changes them afterwards. The extension methods accept either the enum or a raw
 * int, which is cast to the enum first, so numbers from table data turn straight into objects. A
 * value with no entry gives null, which CheckGuidePurpose treats as an error.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public static class NewPlayerGuideTypeUtil
{
	private static Dictionary<NewPlayerGuideConditionType, Type> m_ctMap;
	private static Dictionary<NewPlayerGuideExecuteType, Type> m_etMap;

	/// <summary>
	/// Activator.CreateInstance uses the mapped type's public parameterless constructor. The as
	/// cast gives null if that class does not derive from NewPlayerGuideStepCondition.
	/// </summary>
	public static NewPlayerGuideStepCondition ToConditionObject(this NewPlayerGuideConditionType t)
	{
		if (!m_ctMap.ContainsKey(t))
			return null;

		return Activator.CreateInstance(m_ctMap[t]) as NewPlayerGuideStepCondition;
	}

	/// <summary>
	/// The cast accepts any int, including one with no enum member. Such a value misses the map and
	/// gives null.
	/// </summary>
	public static NewPlayerGuideStepCondition ToConditionObject(this int t)
	{
		NewPlayerGuideConditionType npgct = (NewPlayerGuideConditionType)t;
		return ToConditionObject(npgct);
	}

	public static NewPlayerGuideStepExecution ToExecutionObject(this int t)
	{
		NewPlayerGuideExecuteType npget = (NewPlayerGuideExecuteType)t;
		return ToExecutionObject(npget);
	}

	/// <summary>
	/// Works like the condition lookup: an unmapped value gives null, and a mapped one gives a
	/// fresh object on each call.
	/// </summary>
	public static NewPlayerGuideStepExecution ToExecutionObject(this NewPlayerGuideExecuteType t)
	{
		if (!m_etMap.ContainsKey(t))
			return null;

		return Activator.CreateInstance(m_etMap[t]) as NewPlayerGuideStepExecution;
	}

	/// <summary>
	/// Runs once, before the first use of the class. Dictionary.Add throws on a repeated key, which
	/// would make the type initializer fail; every later call on this class would then throw
	/// TypeInitializationException.
	/// </summary>
	static NewPlayerGuideTypeUtil()
	{
		// Each condition type maps to its own class. A type left out of this list makes
		// ToConditionObject return null.
		Dictionary<NewPlayerGuideConditionType, Type> ctMap = new Dictionary<NewPlayerGuideConditionType, Type>();
		ctMap.Add(NewPlayerGuideConditionType.EnterScene, typeof(NewPlayerGuideStepConditionEnterScene));
		ctMap.Add(NewPlayerGuideConditionType.EquipEquipment, typeof(NewPlayerGuideStepConditionEquipEquipment));
		ctMap.Add(NewPlayerGuideConditionType.UIWindow, typeof(NewPlayerGuideStepConditionUIWindow));
		ctMap.Add(NewPlayerGuideConditionType.Door, typeof(NewPlayerGuideStepConditionDoor));
		ctMap.Add(NewPlayerGuideConditionType.PlayerLevelUp, typeof(NewPlayerGuideStepConditionPlayerLevelUp));
		ctMap.Add(NewPlayerGuideConditionType.SkillLevelUp, typeof(NewPlayerGuideStepConditionSkillLevelUp));
		ctMap.Add(NewPlayerGuideConditionType.EnterLevel, typeof(NewPlayerGuideStepConditionEnterLevel));
		ctMap.Add(NewPlayerGuideConditionType.CompleteLevel, typeof(NewPlayerGuideStepConditionCompleteLevel));
		ctMap.Add(NewPlayerGuideConditionType.ObtainItem, typeof(NewPlayerGuideStepConditionObtainItem));
		ctMap.Add(NewPlayerGuideConditionType.EquipCard, typeof(NewPlayerGuideStepConditionEquipCard));
		ctMap.Add(NewPlayerGuideConditionType.OpenSystem, typeof(NewPlayerGuideStepConditionOpenSystem));
		ctMap.Add(NewPlayerGuideConditionType.KillMonster, typeof(NewPlayerGuideStepConditionKillMonster));
		ctMap.Add(NewPlayerGuideConditionType.RageFull, typeof(NewPlayerGuideStepConditionRageFull));
		ctMap.Add(NewPlayerGuideConditionType.ObtainStar, typeof(NewPlayerGuideStepConditionObtainStar));
		ctMap.Add(NewPlayerGuideConditionType.EvolveEquipment, typeof(NewPlayerGuideStepConditionEvolveEquipment));
		ctMap.Add(NewPlayerGuideConditionType.MoneyLack, typeof(NewPlayerGuideStepConditionMoneyLack));
		ctMap.Add(NewPlayerGuideConditionType.CompleteTask, typeof(NewPlayerGuideStepConditionCompleteTask));
		ctMap.Add(NewPlayerGuideConditionType.EquipCardEquipment, typeof(NewPlayerGuideStepConditionEquipCardEquipment));
		ctMap.Add(NewPlayerGuideConditionType.ObtainCard, typeof(NewPlayerGuideStepConditionObtainCard));
		ctMap.Add(NewPlayerGuideConditionType.AddFriend, typeof(NewPlayerGuideStepConditionAddFriend));
		ctMap.Add(NewPlayerGuideConditionType.SendFlower, typeof(NewPlayerGuideStepConditionSendFlower));
		ctMap.Add(NewPlayerGuideConditionType.VIPLevelUp, typeof(NewPlayerGuideStepConditionVIPLevelUp));
		ctMap.Add(NewPlayerGuideConditionType.ClickButton, typeof(NewPlayerGuideStepConditionClickButton));
		ctMap.Add(NewPlayerGuideConditionType.ClickGuideBG, typeof(NewPlayerGuideStepConditionClickGuideBG));
		ctMap.Add(NewPlayerGuideConditionType.ObtaicSkill, typeof(NewPlayerGuideConditionObtainSkill));
		ctMap.Add(NewPlayerGuideConditionType.TriggerMonster, typeof(NewPlayerGuideStepConditionTriggerMonster));
		ctMap.Add(NewPlayerGuideConditionType.TriggerQTE, typeof(NewPlayerGuideStepConditionTriggerQTE));
		ctMap.Add(NewPlayerGuideConditionType.EquipedSecondaryWeapon, typeof(NewPlayerGuideStepConditionEquipSecondaryWeapon));
		ctMap.Add(NewPlayerGuideConditionType.Special, typeof(NewPlayerGuideStepConditionSpecial));
        ctMap.Add(NewPlayerGuideConditionType.ObtainWeapon, typeof(NewPlayerGuideStepConditionObtainWeapon));
        ctMap.Add(NewPlayerGuideConditionType.MonsterDistance, typeof(NewPlayerGuideStepConditionMonsterDistance));
        ctMap.Add(NewPlayerGuideConditionType.CheckIn, typeof(NewPlayerGuideStepConditionCheckIn));
		ctMap.Add(NewPlayerGuideConditionType.HaveCard, typeof(NewPlayerGuideStepConditionHaveCard));
		ctMap.Add(NewPlayerGuideConditionType.CardEvolve, typeof(NewPlayerGuideStepConditionCardEvolve));
		ctMap.Add(NewPlayerGuideConditionType.BeGuildLeader, typeof(NewPlayerGuideStepConditionBeGuildLeader));
		ctMap.Add(NewPlayerGuideConditionType.ObtainTitle, typeof(NewPlayerGuideStepConditionObtainTitle));

        // The field is assigned only after every entry has been added.
        m_ctMap = ctMap;

		// Only two execution types are mapped, so ToExecutionObject returns null for every other
		// value.
		Dictionary<NewPlayerGuideExecuteType, Type> etMap = new Dictionary<NewPlayerGuideExecuteType, Type>();
		etMap.Add(NewPlayerGuideExecuteType.ShowUI, typeof(NewPlayerGuideStepExecutionShowUI));
        etMap.Add(NewPlayerGuideExecuteType.TriggerSp, typeof(NewPlayerGuideStepTriggerSp));
        
        m_etMap = etMap;
    }
}
