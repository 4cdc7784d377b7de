/*
 * Decides whether a new-player guide step may proceed. NewPlayerGuideStepConditionData holds a
 * condition type and string parameters, loaded from a resource entry or built from lists, and its
 * getters parse those strings on demand with fallbacks. Each subclass overrides IsEligible in one
 * of two ways. It compares its own parameters with an incoming trigger condition through
 * CheckParam(npgtd, indexes), or it queries a game system such as tasks, cards, guilds or friends
 * through the parameterless CheckParam.
 */
using System.Collections.Generic;
using System.Linq;
using zenrelin;
using UnityEngine;
public class NewPlayerGuideStepConditionData
{
    public NewPlayerGuideConditionType m_type;
    public List<string> m_params;
    public Dictionary<int, List<float>> m_dictpars;
    public int m_ID;
    public bool m_circle;
    public int m_circleCount;
    public bool m_end;
    public NewPlayerGuideStepConditionData()
    {
    }

    public NewPlayerGuideStepConditionData(int ID)
    {
        // Loads the condition entry with this ID from ResourceSys and copies its type, circle
        // flag, ID and parameters.
        ResGuideStepCondition rc = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResGuideStepCondition>(ID) as ResGuideStepCondition;
        Init(rc);
    }
    public NewPlayerGuideStepConditionData(NewPlayerGuideConditionType type, List<string> pars)
    {
        Init(type, pars);
    }

    public NewPlayerGuideStepConditionData(NewPlayerGuideConditionType type, params string[] pars)
    {
        Init(type, pars);
    }
    public NewPlayerGuideStepConditionData(NewPlayerGuideConditionType type, List<int> pars)
    {
        Init(type, pars);
    }
    public NewPlayerGuideStepConditionData(NewPlayerGuideConditionType type, Dictionary<int, List<float>> pars)
    {
        
        // Unlike the other constructors, this keeps the dictionary as given and leaves the string
        // list empty, so the index-based getters see no parameters.
        m_dictpars = pars;
        m_type = type;
        if (m_params.IsNull())
            m_params = new List<string>();
    }

    public void Init(NewPlayerGuideConditionType type, List<int> pars)
    {
        // Init appends rather than replaces, so calling it twice on one object accumulates
        // parameters.
        if (m_params.IsNull())
            m_params = new List<string>();
        m_type = type;
        for (int i = 0; i < pars.Count; i++)
        {
            m_params.Add(pars[i].ToString());
        }
    }

    public void Init(NewPlayerGuideConditionType type, params string[] pars)
    {
        if (m_params.IsNull())
            m_params = new List<string>();
        m_type = type;
        for (int i = 0; i < pars.Length; i++)
        {
            m_params.Add(pars[i]);
        }
    }

    public void Init(NewPlayerGuideConditionType type, List<string> pars)
    {
        string[] pattr = pars.ToArray();
        Init(type, pattr);
    }

    public void Init(ResGuideStepCondition rgsc)
    {
        if (m_params.IsNull())
            m_params = new List<string>();
        m_type = (NewPlayerGuideConditionType)rgsc.type;
        m_circle = rgsc.circle == 1;
        m_ID = rgsc.ID;
        for (int i = 0; i < rgsc.param.Count; i++)
        {
            m_params.Add(rgsc.param[i]);
        }
    }

    /// <summary>
    /// Compares the types, then the parameters position by position up to this object's count. The
    /// argument may therefore carry extra trailing parameters and still be equal: ["a"] equals
    /// ["a","b"], but not the reverse.
    /// </summary>
    public bool Equals(NewPlayerGuideStepConditionData npgtd)
    {
        if (npgtd.m_type != m_type)
        {
            return false;
        }
        for (int i = 0; i < m_params.Count; i++)
        {
            if (npgtd.m_params.Count <= i || !npgtd.m_params[i].Equals(m_params[i]))
            {
                return false;
            }
        }
        return true;
    }

    public string GetStringParam(int index)
    {
        // Out-of-range indexes yield an empty string instead of throwing, which the other getters
        // rely on.
        if (index >= m_params.Count)
            return "";
        return m_params[index];
    }

    public int GetIntParam(int index)
    {
        string t = GetStringParam(index);
        int ret;
        // Missing or non-numeric parameters read as 0.
        if(!int.TryParse(t,out ret))
            ret = 0;
        return ret;
    }

    public bool GetBoolParam(int index)
    {
        return (GetIntParam(index) == 1);
    }

    public T GetEnumParam<T>(int index)
    {
        string t = GetStringParam(index);
        T ret;
        if (EnumParser<T>.TryParse(t,out ret))
        {
            return ret;
        }
        return ret;
    }

    public bool IsParamsContains(string value)
    {
        return m_params.Contains(value);
    }

    public int GetParamsCount()
    {
        return m_params.Count;
    }
}
public class NewPlayerGuideStepCondition : NewPlayerGuideStepConditionData
{
    public virtual bool IsEligible(NewPlayerGuideStepConditionData npgtd = null)
    {
        return false;
    }

    /// <summary>
    /// True when every listed index holds the same string in both conditions. A missing index reads
    /// as an empty string on either side, so two missing values match, and an empty index list
    /// always passes.
    /// </summary>
    protected bool CheckParam(NewPlayerGuideStepConditionData npgtd, params int[] indexs)
    {
        
        for (int i = 0; i < indexs.Length; i++)
        {
            int index = indexs[i];
            if (!GetStringParam(index).Equals(npgtd.GetStringParam(index)))
            {
                return false;
            }
        }
        return true;
    }

    protected virtual bool CheckParam()
    {
        return false;
    }
}

public class NewPlayerGuideStepConditionCheckIn : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd = null)
    {
        // Parameter 0 says whether the player is expected to have signed in (1) or not (anything
        // else). The step passes when that matches CheckHasSign.
        return GetBoolParam(0) == CAccMgr.Instance.CheckHasSign();
    }
}

public class NewPlayerGuideStepConditionCardEvolve : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd = null)
    {
        return CheckParam();
    }

    protected override bool CheckParam()
    {
        // Parameters are card ID (0 meaning any enabled card), comparison sign and target advance
        // level. For example, 0,1,3 passes when some enabled card has an advance level above 3,
        // and a given card ID that is not enabled fails.
        int sign = GetIntParam(1);
        int val = GetIntParam(2);
        int cardID = GetIntParam(0);
        if (cardID == 0)
        {
            List<CCardSys.CCard> cards = CCardSys.Instance.GetEnableCardList();
            for (int i = 0; i < cards.Count; i++)
            {
                if (CheckLv(sign, cards[i].m_advLevel, val))
                    return true;
            }
        }
        else
        {
            CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(cardID);
            if (card == null)
                return false;
            return CheckLv(sign, card.m_advLevel, val);
        }
        return false;
    }

    bool CheckLv(int sign,int l,int r)
    {
        // Sign 1 tests l greater than r, 2 tests less than, 3 tests equal; any other sign fails.
        if (sign == 1)
            return l > r;
        else if (sign == 2)
            return l < r;
        else if (sign == 3)
            return l == r;
        return false;
    }
}

public class NewPlayerGuideStepConditionBeGuildLeader : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd = null)
    {
        return CheckParam();
    }

    protected override bool CheckParam()
    {
        // Parameter 0 of 1 requires being guild leader, 2 requires not being leader, and any other
        // value fails.
        if (GetIntParam(0) == 1)
        {
            return GuildSys.Instance.CheckIsLeader();
        }
        else if (GetIntParam(0) == 2)
        {
            return !GuildSys.Instance.CheckIsLeader();
        }
        return false;
    }
}

public class NewPlayerGuideStepConditionCompleteTask : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        // When the trigger is absent, of another type or has no parameters, the task-completion
        // record decides. Otherwise the step passes if the trigger's parameters include this
        // step's task ID as text.
        if (npgtd.IsNull() || npgtd.m_type != m_type || npgtd.GetParamsCount() <= 0)
        {
            return CheckParam();
        }
        return npgtd.IsParamsContains(GetStringParam(0));
    }

    protected override bool CheckParam()
    {
        return TaskSys.Instance.CheckIDComplete(GetIntParam(0));
    }
}

public class NewPlayerGuideStepConditionCompleteLevel : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        return CheckParam(npgtd);
    }

    protected bool CheckParam(NewPlayerGuideStepConditionData npgtd)
    {
        // Only sign 1 can pass. It looks up the level given by parameter 1, finds the level at the
        // same stage and difficulty under chapter ID modulo 100 (1203 is looked up as 3), and
        // requires that level to be open.
        int sign = GetIntParam(0);
        if (sign == 1)
        {
            int lvID = GetIntParam(1);
            CFuBenSys.CFuBenLevel fubenlv = CFuBenSys.Instance.getLevelDataById(lvID);
            if(fubenlv.IsNull())return false;
            var fbss = CFuBenSys.Instance.getLevelDataByStage(fubenlv.m_chapterId % 100, fubenlv.m_stage, fubenlv.m_difficult);
            return !fbss.IsNull()&&fbss.m_isOpen;
        }else if(sign == 2 || sign == 3)
        {
            return false;
        }
        return false;
    }
}

public class NewPlayerGuideStepConditionClickButton : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        // Checks run in order. A special step compares the trigger's first parameter with the
        // special button's name, and a trigger of another type fails. A skip/all step accepts any
        // window but the error window. Main-city triggers compare trimmed names. Otherwise
        // parameters 1 and 2 must match, and the trigger name must equal the last '/' segment of
        // the step path.
        Transform bg;
        if (NewPlayerGuideSys.Instance.IsExecuteIDSpecial(m_ID))
        {
            bg = NewPlayerGuideSys.Instance.GetSpecialBtn(m_ID, 2);
            if (bg.IsNull())
                return false;
            return !npgtd.IsNull() && npgtd.GetStringParam(0) == bg.name;
        }

        if (npgtd.IsNull() || npgtd.m_type != m_type)
            return CheckParam();
        if(GetStringParam(0).Equals("skip")&&GetStringParam(1).Equals("all")&&npgtd.GetEnumParam<TortaDorWindowEnum>(1) != TortaDorWindowEnum.error_ui_window)
            return true;
        // Main-city names drop their last 3 (trigger) and 4 (step) characters before comparing, so
        // "shopBtn123" and "shopBtn1234" both become "shopBtn". Shorter names make Substring
        // throw.
        if (npgtd.GetEnumParam<TortaDorWindowEnum>(1) == TortaDorWindowEnum.mainCity3D_ui_window&&CheckParam(npgtd, 1))
        {
            var p = npgtd.GetStringParam(0);
            p = p.Substring(0, p.Length - 3);
            var m = GetStringParam(0);
            m = m.Substring(0, m.Length - 4);
            return p.Equals(m);
        }
        if (!CheckParam(npgtd, 1, 2))
            return false;
        string stepParam = GetStringParam(0);
        string triggerParam = npgtd.GetStringParam(0);
        string[] stepSegments = stepParam.Split(new char[] { '/' });
        // This step also accepts any trigger naming the pet item window, not only the exact last
        // path segment.
        if (stepParam == "guide_pet_equip" && triggerParam.Contains("item_pet_window"))
            return true;
        // For example, the step path "ui/bag/btn_use" matches the trigger name "btn_use".
        return (triggerParam.Equals(stepSegments[stepSegments.Length - 1]));
    }

    protected override bool CheckParam()
    {
        return false;
    }
}

public class NewPlayerGuideStepConditionClickGuideBG : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        // Any trigger of the same type passes; without one, the step fails.
        return (!npgtd.IsNull()&&npgtd.m_type == m_type) || CheckParam();
    }

    protected override bool CheckParam()
    {
        return false;
    }
}

public class NewPlayerGuideStepConditionDoor : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (npgtd.IsNull() || npgtd.m_type != m_type)
        {
            return CheckParam();
        }
        // A same-type trigger passes only when its first two parameters equal this step's.
        return CheckParam(npgtd, 0, 1);
    }

    protected override bool CheckParam()
    {
        // Without a matching trigger, the step passes once the target manager no longer reports a
        // door for parameters 0 and 1.
        return !GameTargetManager.CreateInstance().HasDoor(GetIntParam(0), GetIntParam(1));
    }
}

public class NewPlayerGuideStepConditionAddFriend : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        if (npgtd.IsNull() || npgtd.m_type != m_type)
        {
            return CheckParam();
        }
        // The inherited CheckParam is called with no indexes, so any same-type trigger passes.
        return CheckParam(npgtd);
    }

    protected override bool CheckParam()
    {
        // Without a matching trigger, the step passes once the friend list has at least one entry.
        return FriendSys.getInstance().GetFriendList().Count > 0;
    }
}
