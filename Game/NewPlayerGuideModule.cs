/*
 * Wraps one guide entry read from ResourceSys by its ID and owns the step object built from it.
 * Init loads the entry and builds the step. IsEligible then checks the player's level and the
 * entry's prerequisite conditions, and most other queries forward to the step. If Init never built
 * a step, or End or ForceEnd has cleared it, the click and drag checks return true and trigger
 * collection adds nothing. IsEligible, Equals and GetUICamera read m_data or m_step without a
 * check, so they need a successful Init.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pairs a frame number with the condition data for that frame.
/// </summary>
public class NewPlayerGuideTriggerData
{
	public int m_frame;
	public NewPlayerGuideStepConditionData m_npgtd;

	public NewPlayerGuideTriggerData(int frame, NewPlayerGuideStepConditionData npgtd)
	{
		m_frame = frame;
		m_npgtd = npgtd;
	}
}

public class NewPlayerGuideModule
{
    public zenrelin.ResGuide m_data;
    public NewPlayerGuideStep m_step;
    private int m_curStep;

	public zenrelin.ResGuideID ID
	{
		get
		{
			if (NullUtil.IsNull(m_data))
				return null;

			return m_data.ID;
		}
	}

    public void Init(zenrelin.ResGuideID rgid, int preID)
    {
        if (NullUtil.IsNull(rgid))
            return;

        // If the entry is missing or is not a ResGuide, the as cast leaves m_data null, and the
        // method returns with m_step still unset.
        m_data = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResGuideList>(rgid) as zenrelin.ResGuide;
        if (NullUtil.IsNull(m_data))
            return;

        m_step = new NewPlayerGuideStep();
        // isNeedClickBtn reaches the step as a flag that is true when the entry's value is 0.
        m_step.Init(rgid, m_data.step, preID, m_data.isNeedClickBtn == 0, m_data.scene);
    }

    public void SetCurStep(int curStep)
    {
		m_curStep = curStep;
    }

    public NewPlayerGuideStep GetCurStep()
    {
        return m_step;
    }

	public bool IsNeedTrigger(NewPlayerGuideConditionType npgct)
	{
		return m_step.IsNeedTrigger(npgct);
	}

	public void ForceEnd()
	{
		if (NullUtil.IsNull(m_step))
			return;

		m_step.ForceEnd();
		m_step = null;
	}

	public void End()
	{
		if (NullUtil.IsNull(m_step))
			return;

		m_step.End();
		m_step = null;
	}

    public bool CheckCanClickMainCityBuilding(string btn)
    {
		if (NullUtil.IsNull(m_step))
			return true;

		return m_step.CheckCanClickMainCityBuilding(btn);
    }

    public bool CheckCanDragMainCity()
    {
        NewPlayerGuideStep step = GetCurStep();
        if (NullUtil.IsNull(step))
            return true;

        return step.CheckCanDragMainCity();
    }

    /// <summary>
    /// Merges the two check results with bitwise OR on their integer values, so the returned code
    /// carries the bits of both.
    /// </summary>
    public NewPlayerGuideCheckResult IsEligible()
    {
        int res = (int)CheckGuideLevel(m_data.minLevel, m_data.maxLevel);
        res |= (int)CheckGuidePurpose(m_data.purpose);

        return (NewPlayerGuideCheckResult)res;
    }

    public NewPlayerGuideCheckResult CheckGuideLevel(int minLv, int maxLv)
    {
        // A maxLv of 0 means there is no upper cap. Otherwise both bounds are inclusive: with
        // minLv 5 and maxLv 10, level 10 passes, 4 is insufficient and 11 exceeds.
        if (maxLv == 0) //没有最等级限制
        {
            if (CAccMgr.Instance.Level >= minLv)
                return NewPlayerGuideCheckResult.Success;
            else
                return NewPlayerGuideCheckResult.LevelInsufficientError;
        }
        else
        {
            if (CAccMgr.Instance.Level < minLv) //等级小于最低等级
                return NewPlayerGuideCheckResult.LevelInsufficientError;
            else if (CAccMgr.Instance.Level > maxLv) //等级大于最大等级
                return NewPlayerGuideCheckResult.LevelExceedError;
            else
                return NewPlayerGuideCheckResult.Success;
        }
    }

    /// <summary>
    /// Each id names a condition entry. Its type gives a condition object, which is initialized
    /// from the entry and tested with data of type None and the entry's param. An unmapped type
    /// returns Error at once. The result is Accomplished only when every condition holds. With 3
    /// ids and 2 met it is Success, as it also is for a null or empty list.
    /// </summary>
    public NewPlayerGuideCheckResult CheckGuidePurpose(List<int> purpose)
    {
        if (NullUtil.IsNull(purpose) || purpose.Count <= 0) //无前置限制
            return NewPlayerGuideCheckResult.Success;

        int checkCount = 0;
        for (int i = 0; i < purpose.Count; i++)
        {
            zenrelin.ResGuideStepCondition npgr = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResGuideStepConditionList>(purpose[i]) as zenrelin.ResGuideStepCondition;

            NewPlayerGuideStepCondition npgsc = npgr.type.ToConditionObject();
            if (NullUtil.IsNull(npgsc))
                return NewPlayerGuideCheckResult.Error;

            npgsc.Init(npgr);
            NewPlayerGuideStepConditionData npgscd = new NewPlayerGuideStepConditionData(NewPlayerGuideConditionType.None, npgr.param);
            if (npgsc.IsEligible(npgscd))
                checkCount++;
        }

        if (checkCount >= purpose.Count)
            return NewPlayerGuideCheckResult.Accomplished; //所有前置都已完成
        else
            return NewPlayerGuideCheckResult.Success;
    }

	/// <summary>
	/// While the step is executing, this adds the types that can end it; otherwise it adds those
	/// that can begin it. The set is shared by the caller, so a type added by several modules
	/// appears only once.
	/// </summary>
	public void AddNeedTriggerType(ref HashSet<NewPlayerGuideConditionType> types)
	{
		if (NullUtil.IsNull(m_step))
			return;

		if (m_step.m_isExec)
		{
			m_step.AddEndNeedTriggerType(ref types);
		}
		else
		{
			m_step.AddBeginNeedTriggerType(ref types);
		}
	}

	public UICamera GetUICamera()
	{
		return m_step.GetUICamera();
	}

	public bool Equals(int moduleID, int ID)
	{
		return moduleID == m_data.ID.ModuleID && ID == m_data.ID.ID;
	}
}
