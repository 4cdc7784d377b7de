/*
 * Shows the result of a card advance: the card before the advance on one icon, the card after it
 * on another, and three stats with their old and new values. Opening the window reads the selected
 * card from UITempDataPool, then fills the icons and the stats from that one card. The "before"
 * side is derived from the card's current data by using advLevel - 1 and by subtracting the
 * previous level's equip entry. Clicking either close button shuts the window.
 */
using UnityEngine;

public class HandleAdvUpSucWindow : WindowRoot
{
    private CCardSys.CCard m_currentCard;
    /// <summary>
    /// The camera is set up before the base class opens or closes the window, and content is filled
    /// only when opening.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        this.InitCamera(open, false, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            this.InitWindowDetail();
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!this.CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string name = gb.name;
        if (name == null)
        {
            return;
        }
        // Only the two close buttons react; any other widget name is ignored after the base
        // handler has run.
        if (!(name == "Btn") && !(name == "bgBtn"))
        {
            return;
        }
        this.InitWindow(false, 0);
    }
    private void InitWindowDetail()
    {
        // The caller must store the card under ETD_CardSelect before opening, because InitIcon and
        // InitPP both read m_currentCard without checking it.
        this.m_currentCard = (CCardSys.CCard)UITempDataPool.GetData(EnumUITempData.ETD_CardSelect);
        this.InitIcon();
        this.InitPP();
    }

    private void InitIcon()
    {
        // The "IconIcon" group shows the card one advance level lower, i.e. before the upgrade.
        // Here y is the plus suffix and x is the tier used to decide on a badge. For y = 2 the
        // name reads "Name +2", and for y = 0 there is no suffix.
        Vector2 prevQuality = WindowRoot.GetQualityByAdvLevel(this.m_currentCard.m_advLevel - 1);
        string cardName = this.m_currentCard.m_name + ((prevQuality.y == 0f) ? "" : (" +" + prevQuality.y));
        this.LoadIcon(base.GetTrans(base.GetTrans("IconIcon"), "EquipOne"), this.m_currentCard.m_icon);
        this.SetQulity(base.GetTrans(base.GetTrans("IconIcon"), "square"), this.m_currentCard.m_advLevel - 1);
        this.SetLabel(base.GetTrans(base.GetTrans("IconIcon"), "starLv"), GetCardStar(this.m_currentCard.m_starLevel));
        this.SetLabel(base.GetTrans(base.GetTrans("IconIcon"), "name"), cardName);
        Transform plusTrans = base.GetTrans(base.GetTrans("IconIcon"), "plus");
        // A plus badge appears only when there is a suffix and x is at least 4. An existing "plus"
        // child is reused; otherwise a new one is built. When no badge is needed, an existing one
        // is hidden so a reused window shows no leftover badge.
        if (prevQuality.y != 0f && prevQuality.x >= 4f)
        {
            UISprite plusSprite = null;
            if (plusTrans == null)
            {
                UISprite iconSprite = base.GetTrans(base.GetTrans("IconIcon"), "EquipOne").GetComponent<UISprite>();
                plusSprite = this.CreateSprite("plus", base.GetTrans(base.GetTrans("IconIcon"), "EquipOne"), iconSprite);
            }
            else
            {
                plusSprite = plusTrans.GetComponent<UISprite>();
                plusTrans.gameObject.SetActive(true);
            }
            plusSprite.spriteName = this.GetPlusIcon((int)prevQuality.y);
        }
        else
        {
            if (plusTrans != null)
            {
                plusTrans.gameObject.SetActive(false);
            }
        }
        // The "upIcon" group repeats the same steps with the current advance level, showing the
        // card after the upgrade.
        Vector2 curQuality = WindowRoot.GetQualityByAdvLevel(this.m_currentCard.m_advLevel);
        cardName = this.m_currentCard.m_name + ((curQuality.y == 0f) ? "" : (" +" + curQuality.y));
        this.LoadIcon(base.GetTrans(base.GetTrans("upIcon"), "EquipOne"), this.m_currentCard.m_icon);
        this.SetQulity(base.GetTrans(base.GetTrans("upIcon"), "square"), this.m_currentCard.m_advLevel);
        this.SetLabel(base.GetTrans(base.GetTrans("upIcon"), "starLv"), GetCardStar(this.m_currentCard.m_starLevel));
        this.SetLabel(base.GetTrans(base.GetTrans("upIcon"), "name"), cardName);
        plusTrans = base.GetTrans(base.GetTrans("upIcon"), "plus");
        if (curQuality.y != 0f && curQuality.x >= 4f)
        {
            UISprite plusSprite = null;
            if (plusTrans == null)
            {
                UISprite iconSprite = base.GetTrans(base.GetTrans("upIcon"), "EquipOne").GetComponent<UISprite>();
                plusSprite = this.CreateSprite("plus", base.GetTrans(base.GetTrans("upIcon"), "EquipOne"), iconSprite);
            }
            else
            {
                plusSprite = plusTrans.GetComponent<UISprite>();
                plusTrans.gameObject.SetActive(true);
            }
            plusSprite.spriteName = this.GetPlusIcon((int)curQuality.y);
        }
        else
        {
            if (plusTrans != null)
            {
                plusTrans.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Plus values 1 and 2 each have their own frame, and 3 through 5 share the third frame.
    /// </summary>
    private string GetPlusIcon(int plus)
    {
        switch (plus)
        {
            case 1:
                return "frame_common_plus1";
            case 2:
                return "frame_common_plus2";
            case 3:
            case 4:
            case 5:
                return "frame_common_plus3";
            default:
                return "";
        }
    }
    /// <summary>
    /// The new sprite takes the atlas, size, local position and scale of desSprite and trans. Its
    /// depth is raised by 10 so it draws over the icon. It is placed under trans.parent and named
    /// after the name argument, so a later lookup of "plus" under the same root can find it. The
    /// caller sets the spriteName.
    /// </summary>
    private UISprite CreateSprite(string name, Transform trans, UISprite desSprite)
    {
        GameObject badgeObj = new GameObject(name);
        UISprite badgeSprite = badgeObj.AddComponent<UISprite>();
        badgeSprite.atlas = desSprite.atlas;
        badgeObj.transform.parent = trans.parent;
        badgeObj.transform.localScale = trans.localScale;
        badgeObj.transform.localPosition = trans.localPosition;
        badgeSprite.width = desSprite.width;
        badgeSprite.height = desSprite.height;
        badgeSprite.depth = desSprite.depth + 10;
        return badgeSprite;
    }

    private void InitPP()
    {
        ResourceSys gameSystem = GameRoot.GetGameSystem<ResourceSys>();
        // The equip entry is looked up for advLevel - 1, and its score, hp and attack act as the
        // offsets subtracted from the card's current totals.
        zenrelin.CardEquip cardEquip = (zenrelin.CardEquip)gameSystem.GetEntry<zenrelin.ResCardEquipList>(new zenrelin.CardEquipID(this.m_currentCard.m_id, this.m_currentCard.m_advLevel - 1));
        this.SetArrow(base.GetTrans("fightCombat"), TextData.GetText(EnumText.ET_CardCombatScore), this.m_currentCard.m_combatValue, cardEquip.score);
        this.SetArrow(base.GetTrans("lifeRoot"), TextData.GetText(EnumText.ET_CardPpHp), this.m_currentCard.m_maxHP.m_totalValue, cardEquip.hp);
        this.SetArrow(base.GetTrans("attRoot"), TextData.GetText(EnumText.ET_CardPpPhysicAtt), this.m_currentCard.m_attack.m_totalValue, cardEquip.attack);
    }
    /// <summary>
    /// "pre" gets now - offset and "now" gets now. For example, now 1200 and offset 150 show 1050
    /// and 1200.
    /// </summary>
    private void SetArrow(Transform trans, string ppName, int now, int offset)
    {
        base.SetLabel(base.GetTrans(trans, "ppName"), ppName);
        base.SetLabel(base.GetTrans(trans, "pre"), now - offset);
        base.SetLabel(base.GetTrans(trans, "now"), now);
    }
}
