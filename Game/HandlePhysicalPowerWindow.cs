/*
 * A tips popup that explains one resource. The open state picks the dialog under topLeft, and each
 * dialog hides its siblings first so only one shows. The diamond, gold and refining-stone dialogs
 * fill their text once when opened. The two stamina dialogs have their text rebuilt on every
 * UpdatePerSecond tick, so times such as next recovery and full recovery count down while the
 * popup is open.
 */
using UnityEngine;

using zenrelin;

public class HandlePhysicalPowerWindow : WindowRoot
{
    /// <summary>
    /// These label references are cached once in CreateWindow, because the per-second updates write
    /// to them repeatedly.
    /// </summary>
    private Transform m_physicalPowerLabel;
    private Transform m_physicalPowerSnatchLabel;

    /// <summary>
    /// m_currentState stores the open state, so UpdatePerSecond knows which label, if any, to
    /// refresh.
    /// </summary>
    private int m_currentState;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1);
        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail(state);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_physicalPowerLabel = GetTrans(GetTrans("physicPowerDialog"), "tipsMessage");
        m_physicalPowerSnatchLabel = GetTrans(GetTrans("physicPowerSnatchDialog"), "tipsMessage");
    }

    private void InitWindowDetail(int state)
    {
        m_currentState = state;
        // States 0 to 4 pick a dialog. Any other state changes nothing on screen and turns off the
        // per-second refresh.
        switch (m_currentState)
        {
            case 0:
                //钻石
                InitDiamond();
                break;
            case 1:
                //铜币
                InitGold();
                break;
            case 2:
                //体力
                InitPhysicalPower();
                break;
            case 3:
                //夺宝体力
                InitPhysicalPowerSnatch();
                break;
            case 4:
                //精炼石
                InitRefiningStone();
                break;
            default:
                break;
        }
    }

    private void SetAllChildInactive()
    {
        // Every direct child of topLeft is deactivated, including any that are not one of the
        // dialogs.
        for (int i=0; i< GetTrans("topLeft").childCount; i++)
        {
            SetActive(GetTrans("topLeft").GetChild(i), false);
        }
    }

    private void InitDiamond()
    {
        SetAllChildInactive();
        SetActive(GetTrans("diamondDialog"), true);

        SetLabel(GetTrans("diamondTips"), PackSys.CreateInstance().GetDiamond());
    }

    private void InitGold()
    {
        SetAllChildInactive();
        SetActive(GetTrans("goldDialog"), true);

        SetLabel(GetTrans("goldTips"), PackSys.CreateInstance().GetMoney());
    }

    private void InitPhysicalPower()
    {
        SetAllChildInactive();
        // Nothing is written to the label here. It keeps its previous text until the next
        // UpdatePerSecond tick fills it.
        SetActive(GetTrans("physicPowerDialog"), true);
    }

    private void InitRefiningStone()
    {
        SetAllChildInactive();
        SetActive(GetTrans("refiningStoneDialog"), true);

        SetLabel(GetTrans("refiningStoneTips"), PackSys.CreateInstance().GetItemByID(100120).num.ToString());
    }

    private void UpdatePhysicalPower()
    {
        string content = null;
        // Below the maximum, the text lists the current time, the buy count against its limit, the
        // next recovery time, the time until full and the recovery interval. At or above the
        // maximum, the last three lines are replaced by a single full-stamina line.
        if (PhysicalPower.CreateInstance().getPhysical() < PhysicalPower.CreateInstance().getMaxPhysicalNum())
        {
            content = TextData.GetText(EnumText.ET_CurrentTime) + TimerSys.Instance.GetCurrentTimeStr() + "\n" + TortaDorTools.AssembleStr(TextData.GetText(EnumText.ET_ByPhysicalTime), PhysicalPower.CreateInstance().getbyTime() + "/" + PhysicalPower.CreateInstance().getMaxByTime()) + "\n" + TextData.GetText(EnumText.ET_NextPhysical) + PhysicalPower.CreateInstance().getNextTime() + "\n" + TextData.GetText(EnumText.ET_RecoverPower) + PhysicalPower.CreateInstance().getFullTime() + "\n" + TextData.GetText(EnumText.ET_RecoverSpace) + TextData.GetText(400206);
        }
        else
        {
            content = TextData.GetText(EnumText.ET_CurrentTime) + TimerSys.Instance.GetCurrentTimeStr() + "\n" + TortaDorTools.AssembleStr(TextData.GetText(EnumText.ET_ByPhysicalTime), PhysicalPower.CreateInstance().getbyTime() + "/" + PhysicalPower.CreateInstance().getMaxByTime()) + "\n" + TextData.GetText(EnumText.ET_FullPower);
        }

        SetLabel(m_physicalPowerLabel, content);
    }

    private void InitPhysicalPowerSnatch()
    {
        SetAllChildInactive();
        SetActive(GetTrans("physicPowerSnatchDialog"), true);
    }

    private void UpdatePhysicalPowerSnatch()
    {
        string content = null;
        // The stamina counts as full when its current value reaches or goes past the maximum, so
        // no recovery times are shown.
        if (SnatchSys.Instance.PowerValue.MaxValue <= SnatchSys.Instance.PowerValue.CurValue)
        {
            content = TortaDorTools.AssembleStr(TextData.GetText(EnumText.ET_CurrentTime), TimerSys.Instance.GetCurrentTimeStr()) + "\n" + TextData.GetText(100726);
        }
        else
        {
            content = TortaDorTools.AssembleStr(TextData.GetText(EnumText.ET_CurrentTime), TimerSys.Instance.GetCurrentTimeStr()) + "\n" + TortaDorTools.AssembleStr(TextData.GetText(100727), SnatchSys.Instance.PowerValue.NextTimeStr) + "\n" + TortaDorTools.AssembleStr(TextData.GetText(100728), SnatchSys.Instance.PowerValue.FullTimeStr) + "\n" + TortaDorTools.AssembleStr(TextData.GetText(EnumText.ET_RecoverSpace), TextData.GetText(400206));
        }

        SetLabel(m_physicalPowerSnatchLabel, content);
    }

    /// <summary>
    /// Only states 2 and 3 have text that changes over time. The other states are left as they were
    /// set when the popup opened.
    /// </summary>
    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        switch (m_currentState)
        {
            case 2:
                //体力 
                UpdatePhysicalPower();
                break;
            case 3:
                //夺宝体力
                UpdatePhysicalPowerSnatch();
                break;
            default:
                break;
        }
    }
}
