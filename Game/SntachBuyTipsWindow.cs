/// <summary>
/// Shows a confirmation popup with two payment choices: the diamonditme entry and the mianzhanitem
/// entry. The window state selects which texts, costs and item fill the popup, and clicking either
/// entry moves the select marker to it. Pressing OK reports the chosen index (0 for diamonditme, 1
/// for mianzhanitem) to whichever static callbacks are set. Both callbacks are cleared on close, so
/// callers must set them before each opening.
/// </summary>
public class SntachBuyTipsWindow : WindowRoot
{
    /// <summary>
    /// Static field shared across instances, receiving selectIndex directly; it is set by callers
    /// before opening and cleared by InitWindow(false).
    /// </summary>
    public static System.Action<int> OkCallBack;
    private int selectIndex;
    public delegate void CallBack(object p1 = null, object p2 = null);
    /// <summary>
    /// Second callback slot, receiving the index boxed as an object; if both slots are set, both
    /// fire on OK.
    /// </summary>
    public static CallBack m_okCallBack = null;

    public static void set_m_okCallBack(SntachBuyTipsWindow.CallBack okCBK)
    {
        SntachBuyTipsWindow.m_okCallBack = okCBK;
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        this.InitCamera(open, false, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            // State 0 and state 1 fill content; any other value resets the selection but fills
            // nothing and leaves the select markers unchanged.
            this.InitWindowDetail(state);
        }
        else
        {
            // Clearing here keeps callbacks from one opening from firing in the next.
            SntachBuyTipsWindow.m_okCallBack = null;
            SntachBuyTipsWindow.OkCallBack = null;
        }
    }

    public void InitWindowDetail(int state)
    {
        // Each opening starts with diamonditme selected.
        this.selectIndex = 0;
        this.InitWindowInfo(state);
    }

    public void InitWindowInfo(int state)
    {
        int num = state;
        switch (num)
        {
            case 0:
                {
                    this.InitQiangDuoWindowInfo();
                    break;
                }

            case 1:
                {
                    this.InitPvp1v1WindowInfo();
                    break;
                }
        }
    }

    public void InitQiangDuoWindowInfo()
    {
        this.SetLabel(this.GetTrans("title"), TextData.GetText(600026));
        // The cost shows the integer part of constant 800109, since the cast truncates.
        this.SetLabel(this.GetTrans(this.GetTrans("diamonditme"), "num"), ((int)ConstantsData.GetValue(800109)).ToString());
        this.SetSprite(this.GetTrans(this.GetTrans("mianzhanitem"), "ico"), "ico_qiangduo_mianzhan");
        this.SetLabel(this.GetTrans(this.GetTrans("mianzhanitem"), "label"), TextData.GetText(600027));
        this.SetLabel(this.GetTrans(this.GetTrans("mianzhanitem"), "num"), 1);
        this.SetLabel(this.GetTrans("note"), TextData.GetText(600028));
        this.RefreshState();
    }

    public void InitPvp1v1WindowInfo()
    {
        this.SetLabel(this.GetTrans("title"), TextData.GetText(187043));
        this.SetLabel(this.GetTrans(this.GetTrans("diamonditme"), "num"), ((int)ConstantsData.GetValue(809007)).ToString());
        // Resource item entry 100360 supplies the icon and the name inserted into text 187046.
        zenrelin.ResItem tempItem = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>((System.Object)100360);
        this.SetSprite(this.GetTrans(this.GetTrans("mianzhanitem"), "ico"), tempItem.icon);
        this.SetLabel(this.GetTrans(this.GetTrans("mianzhanitem"), "label"), TextData.GetText(187046, new string[]{tempItem.name}));
        this.SetLabel(this.GetTrans(this.GetTrans("mianzhanitem"), "num"), 1);
        this.SetLabel(this.GetTrans("note"), TextData.GetText(187044));
        this.RefreshState();
    }

    public void RefreshState()
    {
        // Index 0 marks diamonditme and any other value marks mianzhanitem, so exactly one select
        // marker is visible.
        if (this.selectIndex == 0)
        {
            this.SetActive(this.GetTrans(this.GetTrans("diamonditme"), "select"), true);
            this.SetActive(this.GetTrans(this.GetTrans("mianzhanitem"), "select"), false);
        }
        else
        {
            this.SetActive(this.GetTrans(this.GetTrans("diamonditme"), "select"), false);
            this.SetActive(this.GetTrans(this.GetTrans("mianzhanitem"), "select"), true);
        }
    }

    protected override void HandleWidgetClick(UnityEngine.GameObject gb)
    {
        base.HandleWidgetClick(gb);
        string goName = gb.name;
        switch (goName)
        {
            case "closebtn":
            case "bg_blk":
                {
                    this.InitWindow(false, 0);
                    break;
                }

            case "mianzhanitem":
                {
                    this.selectIndex = 1;
                    this.RefreshState();
                    break;
                }

            case "diamonditme":
                {
                    this.selectIndex = 0;
                    this.RefreshState();
                    break;
                }

            case "okbtn":
                {
                    // OK does not close the window; it only passes selectIndex to each callback
                    // that is set, and an unset callback is skipped.
                    if (!NullUtil.IsNull(SntachBuyTipsWindow.OkCallBack))
                    {
                        SntachBuyTipsWindow.OkCallBack(this.selectIndex);
                    }

                    if (!NullUtil.IsNull(SntachBuyTipsWindow.m_okCallBack))
                    {
                        SntachBuyTipsWindow.m_okCallBack((System.Object)this.selectIndex);
                    }

                    break;
                }
        }
    }
}
