/*
 * Wraps a PowerTime built from server data, which holds the current and maximum physical value and
 * its timer strings, alongside a count of purchases made. CreateInstance lazily creates one shared
 * instance and returns it. LoadDate must run before the methods that use m_powerTime directly;
 * only getPhysical checks for it and returns 0 without it.
 */
using tortador;

//体力管理
public class PhysicalPower
{

    #region Atr

    private int m_byTime;
    private int m_MaxBuyTime = 5;
    public static PhysicalPower instance;

    private ResourceSys m_sys;

    private PowerTime m_powerTime;


    public bool m_FinishedLoading;
    #endregion

    #region Init
    //初始化
    public PhysicalPower() { }

    public static PhysicalPower CreateInstance()
    {
        if (instance == null)
        {
            instance = new PhysicalPower();
        }

        return instance;
    }

    //个人状态
    public void LoadDate(Power power)
    {
        GameRoot.GetGameSystem<ResourceSys>();
        m_powerTime = new PowerTime(power.maxNum, 360, power.num, power.nexttime, EEventType.UI_Msg_ChangeMoneyAnim);
        m_byTime = power.times;
        // Overwritten by getMaxByTime, which reads the VIP table on each call.
        m_MaxBuyTime = 1;

        m_FinishedLoading = true;
    }

    #endregion

    #region Other
    public int getPhysical()
    {
        if (NullUtil.IsNull(m_powerTime))
        {
            return 0;
        }
        return m_powerTime.CurValue;
    }
    public void UpdateMaxPhysical(int data)
    {
        m_powerTime.MaxValue = data;
    }
    //增加的值
    public int GetAddPower(int oldLv, int newLv)
    {
        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();


        int power = 0;
        // Sums the physical gain of role rows oldLv to newLv - 1: from 3 to 5 it adds rows 3 and
        // 4. Missing rows add nothing, and newLv at or below oldLv gives 0.
        for (int i = oldLv; i < newLv; i++)
        {
            var roleLevel = sys.GetEntry<zenrelin.ResRoleList>(i) as zenrelin.Role;
            if (roleLevel != null)
            {
                power += roleLevel.physical;
            }
        }
        return power;
    }

    //增加
    public int Add(int num)
    {
        m_powerTime.Add(num);
        return m_powerTime.CurValue;

    }

    //获取购买次数
    public int getbyTime()
    {
        return m_byTime;
    }

    public void AddBuyTime()
    {
        m_byTime++;
    }
    //总共能买几次
    public int getMaxByTime()
    {
        zenrelin.VIP table = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResVIPList>(VipSys.Instance.GetVipLv()) as zenrelin.VIP;
        m_MaxBuyTime = table.physicallimit;
        return table.physicallimit;

    }

    public int getMaxPhysicalNum()
    {
        return m_powerTime.MaxValue;
    }


    //下次获得体力的时间
    public string getNextTime()
    {
        return m_powerTime.NextTimeStr;
    }

    //倒计时获得所有的体力
    public string getFullTime()
    {
        return m_powerTime.FullTimeStr;
    }

    #endregion




    #region RedPoint
    public bool CheckBuyPhysicalPowerTimeRedPoint()
    {
        // True only when the current value is below 6 and fewer purchases have been made than the
        // VIP limit; getMaxByTime also updates m_MaxBuyTime.
        if (getPhysical() < 6 && m_byTime < getMaxByTime())
        {
            return true;
        }
        return false;
    }
    #endregion



}
