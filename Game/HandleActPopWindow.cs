/*
 * Shows a run of activity pop-up entries from ActivityPopSys, with m_state as the index of the
 * entry on screen. An entry with no products uses the picture panel "pop". An entry with products
 * uses "pop2", which has three purchase slots. Clicks go through HandleWidgetClick. Close moves to
 * the next entry or hides the window. Skip asks Lua to send a request, and its reply arrives as
 * ActivityPopSetSkipSuc. The picture jumps to an activity or system window. A buy button grays the
 * slots and starts an IAP purchase. The static m_instance, set in CreateWindow, lets the static
 * purchase check and refresh reach the live window.
 */
using UnityEngine;
using System.Collections;
using LuaInterface;
using System.Collections.Generic;
using System.Security.Cryptography;
using tortador;
using zenrelin;

public class HandleActPopWindow : WindowRoot
{
    /// <summary>
    /// Index passed to ActivityPopSys.GetPopItem; starts at the state given on open and only grows
    /// through the close button.
    /// </summary>
    private int m_state;
    /// <summary>
    /// Re-read from GetItemListCount before each use, so it follows the current list length.
    /// </summary>
    private int m_itemCount;
    /// <summary>
    /// Stays null until the window is first created, which makes the static methods do nothing
    /// before then.
    /// </summary>
    private static HandleActPopWindow m_instance;
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1);
        base.InitWindow(open, state);
        if (open)
        {
            m_state = state;
            InitWindowDetail();
        }
    }
    //checkifbuythesuccess！
    public static void CheckBuyActPopSuccess(int m_lastProductId)
    {
        // A purchase report that arrives before the window ever existed is dropped with no
        // message.
        if (m_instance==null)
        {
            return;
        }
        // Only the products of the entry on screen are searched, so a product bought from another
        // entry shows no dialog here.
        ActivityPopItem popItem = ActivityPopSys.Instance.GetPopItem(m_instance.m_state);
        if (popItem!=null)
        {
            for (int i = 0; i < popItem.m_products.Count; i++)
            {
                if (popItem.m_products[i].m_productId==m_lastProductId)
                {
                    HandleErrorWindow.m_contentStr = "구매성공, 우편을 확인하세요!";
                    // Pressing OK reloads ActivityPopSys with m_needShow true and redraws the
                    // window.
                    HandleErrorWindow.m_okCallBack = delegate(object param1, object param2)
                    {
                        RefreshWindow(true);
                    };
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
                    // Stops at the first matching product so the dialog is raised once.
                    break;
                }
            }
        }
    }
    static void RefreshWindow(bool isNeedShow = false)
    {
        // Nothing is reloaded while the window is hidden or inactive.
        if (m_instance!=null&&m_instance.gameObject.activeInHierarchy)
        {
            // The callback is assigned before InitSys, so the redraw runs once the system's data
            // is ready and then clears m_needShow.
            ActivityPopSys.InitDataCallBack = delegate()
            {
                m_instance.InitWindowDetail();
                ActivityPopSys.Instance.m_needShow = false;
            };
            ActivityPopSys.Instance.m_needShow = isNeedShow;
            ActivityPopSys.Instance.InitSys();
        }
    }
    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }
    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_instance = this;
        // p1 is unboxed as a double and then truncated to int, so the event must carry a boxed
        // double; a boxed int here would throw InvalidCastException.
        EventSys.Instance.AddHander(EEventType.ActivityPopSetSkipSuc, delegate (EEventType eventid, object p1, object p2) { SetSkipSuc((int)(double)p1, (bool)p2); });
        EventSys.Instance.AddHander(EEventType.Charge_btn_Gray, delegate (EEventType eventID, object p1, object p2) { RefreshWindow(false); });
        // Marks bought products on the current entry; see HandleBuyAcitivy.
        EventSys.Instance.AddHander(EEventType.ActivityPopGrayBtn, HandleBuyAcitivy);

    }
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string name = gb.name;
        switch (name)
        {
            case "close_btn":
                HandleClickCloseBtn();
                break;
            case "skip_btn":
                HandleClickSkipBtn();
                break;
            case "pic":
                HandleJumpBtn();
                break;
            case "btn":
                // A buy button sits under a parent named like "item2"; Substring(4) drops the
                // first four characters, giving 2. A suffix that does not parse skips the
                // purchase.
                Transform itemTrans = gb.transform.parent;
                int item = -1;
                if (int.TryParse(itemTrans.name.Substring(4), out item))
                {
                    // All three buttons are grayed before the purchase request goes out.
                    ClickBuyBtns(true);
                    BuyItem(item);
                }
                break;
            default:
                break;
        }
    }
    private void HandleJumpBtn()
    {
        ActivityPopItem tempItem = ActivityPopSys.Instance.GetPopItem(m_state);
        // Exactly one of m_actID and m_sysID must be nonzero: an activity id opens through Lua
        // ActivityData, a system id through tortadorLuaTool; both zero or both set only logs an
        // error.
        if (tempItem.m_actID!=0&&tempItem.m_sysID==0)
        {
            LuaSystemRoot luaSystem = GameRoot.Instance.GetLuaSystem("ActivityData");
            if (luaSystem == null)
            {
                return;
            }
            luaSystem.CallLuaFunc("openActWindowByID", tempItem.m_actID);
        }
        else if (tempItem.m_sysID != 0 && tempItem.m_actID == 0)
        {
            ResOpenNewFunctionAdvance tempData = (ResOpenNewFunctionAdvance)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResOpenNewFunctionAdvanceList>(tempItem.m_sysID);
            if (tempData == null)
            {
                return;
            }
            // Below the required level, a tip with the level and function name is shown instead of
            // opening the system.
            if (tempData.ConditionLevel>CAccMgr.Instance.Level)
            {
                ShowTips(TextData.GetText(8190, tempData.ConditionLevel.ToString(), tempData.Function));
                return;
            }
            LuaSystemRoot luaSystem = GameRoot.Instance.GetLuaSystem("tortadorLuaTool");
            if (luaSystem == null)
            {
                return;
            }
            luaSystem.CallLuaFunc("OpenSysWindowByID", tempItem.m_sysID);
        }
        else
        {
            Debug.LogError("[HandleActPopWindow.cs] m_actID " + tempItem.m_actID + " & m_sysID " + tempItem.m_sysID + " must have one equals to 0.");
        }
    }
    private void BuyItem(int index)
    {
        ActivityPopItem tempItem = ActivityPopSys.Instance.GetPopItem(m_state);
        // The slot number is 1-based, so item1 buys m_products[0].
        CIAPSys.Instance.BuyIAP(tempItem.m_products[index-1].m_productId,0);
    }
    private void HandleBuyAcitivy(EEventType eventid, object p1, object p2)
    {
        int tempProductId = -1;
        // Unlike the skip handler, this one needs a boxed int; any other payload is ignored.
        if (!(p1 is int))
        {
            return;
        }
        tempProductId = (int)p1;
        if (this!=null&&this.transform.active)
        {
            ActivityPopItem tempItem = ActivityPopSys.Instance.GetPopItem(m_state);
            for (int i = 0; i < tempItem.m_products.Count; i++)
            {
                if (tempItem.m_products[i].m_productId==tempProductId)
                {
                    // The flag is written on the shared ActivityPopItem, and InitWindowDetail
                    // reads it later to gray that slot's button.
                    tempItem.m_products[i].m_isBuyed = true;
                }
            }
        }
    }
    private void HandleClickCloseBtn()
    {
        // With 3 entries, states 0 and 1 advance to the next entry; state 2 hides the window.
        m_itemCount = ActivityPopSys.Instance.GetItemListCount();
        if (m_state<m_itemCount-1)
        {
            m_state++;
            InitWindowDetail();
        }
        else
        {
            InitWindow(false);
        }
    }
    private void SetSkipSuc(int id, bool skip_flag)
    {
        ActivityPopItem tempItem = ActivityPopSys.Instance.GetPopItem(m_state);
        // An entry with no products updates "pop" and stores the flag through
        // ActivityPopSys.SetSkip; an entry with products only sets m_skip on the item.
        if (tempItem.m_products.Count==0)
        {
            SetActive(GetTrans(GetTrans("pop"),"skip_on"),skip_flag);
            ActivityPopSys.Instance.SetSkip(id, skip_flag);
        }
        else
        {
            SetActive(GetTrans(GetTrans("pop2"), "skip_on"), skip_flag);
            tempItem.m_skip = skip_flag;
        }
    }
    private void ClickBuyBtns(bool isGray)
    {
        Transform pop2Trans = GetTrans("pop2");
        // Always walks slots item1 to item3, whatever the product count.
        for (int i = 1; i <= 3; i++)
        {
            SetGray(GetTrans(GetTrans(pop2Trans, "item" + i), "btn"), isGray, true);
        }
    }
    private void HandleClickSkipBtn()
    {
        ActivityPopItem tempItem = ActivityPopSys.Instance.GetPopItem(m_state);
        LuaSystemRoot tempAct = GameRoot.Instance.GetLuaSystem("ActivityData");
        if (tempItem.m_products.Count==0)
        {
            // Passes the event id to Lua, which is expected to raise ActivityPopSetSkipSuc with
            // the id and flag that SetSkipSuc receives.
            tempAct.CallLuaFunc("SendPickForCSharp", ActivityPopSys.Instance.m_actID, tempItem.m_id,EEventType.ActivityPopSetSkipSuc);
        }
        else
        {
            tempAct.CallLuaFunc("SendPickForCSharp", tempItem.m_id,4, EEventType.ActivityPopSetSkipSuc);
        }
    }
    private void InitWindowDetail()
    {
        m_itemCount = ActivityPopSys.Instance.GetItemListCount();
        ActivityPopItem tempItem = ActivityPopSys.Instance.GetPopItem(m_state);
        // If no entry exists at this index, both panels are hidden.
        if (tempItem==null)
        {
            SetActive(GetTrans("pop2"), false);
            SetActive(GetTrans("pop"), false);
            return;
        }
        if (tempItem.m_products.Count==0)
        {
            SetActive(GetTrans("pop"), true);
            SetActive(GetTrans("pop2"), false);
            Transform normalPicTrans = GetTrans(GetTrans("pop"), "pic");
            SetActive(GetTrans(GetTrans("pop"), "skip_on"), tempItem.m_skip);
            StartCoroutine(SetTextureAndLoad(normalPicTrans, tempItem.m_name));
        }
        else
        {
            SetActive(GetTrans("pop"), false);
            SetActive(GetTrans("pop2"), true);
            SetLabel(GetTrans(GetTrans("pop2"),"title"),tempItem.m_name);
            SetActive(GetTrans(GetTrans("pop2"), "skip_on"), tempItem.m_skip);
            SetLabel(GetTrans(GetTrans("pop2"), "txt"), tempItem.text);
            for (int i = 0; i < tempItem.m_products.Count; i++)
            {
                // Product i fills slot "item" + (i+1), using its picture, bought flag and price.
                InitItemPro(tempItem.m_products[i].m_pic, tempItem.m_products[i].m_isBuyed, tempItem.m_products[i].m_rmbNum.ToString(), GetTrans(GetTrans("pop2"), "item" + (i+1)));
            }
        }
    }
    private void InitItemPro(string picName,bool isCanBuy, string moneyNum, Transform trans = null)
    {
        string text = moneyNum.ToString();
        int num = 0;
        // On the iPhone player a numeric price is formatted by DiamondChargeWindow.HandleIntToStr;
        // otherwise the raw string is shown after a colour tag and "$".
        if (Application.platform == RuntimePlatform.IPhonePlayer && int.TryParse(moneyNum,out num))
        {
            text = DiamondChargeWindow.HandleIntToStr(num);
        }
        SetLabel(GetTrans(trans, "price"),"[f6b202]$"+text);
        // Receives m_isBuyed, so a bought product's button is grayed.
        SetGray(GetTrans(trans, "btn"), isCanBuy,true);
        StartCoroutine(SetPopTexture(GetTrans(trans, "pic"), picName));
    }
    
    private IEnumerator SetPopTexture(Transform trans, string name)
    {
        // Loads a slot picture from the "Pop" folder under persistentDataPath, waiting about a
        // frame between checks until the request is done.
        WWW tempWWW=new WWW("file:///" + Application.persistentDataPath + "/Pop/" + name);
        while(!tempWWW.isDone)
        { 
            yield return new WaitForSeconds(Time.deltaTime);
        }
        // The texture is assigned only if the target transform still exists.
        if (trans != null)
        {
            trans.GetComponent<UITexture>().mainTexture = tempWWW.texture;
            tempWWW.Dispose();
        }
    }
    private IEnumerator SetTextureAndLoad(Transform trans,string name)
    {
        // Same loading loop, reading the picture-only panel's image from the "ACTexture" folder.
        WWW www=new WWW("file:///"+Application.persistentDataPath+"/ACTexture/"+name);
        while (!www.isDone)
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }
        if (trans!=null)
        {
            trans.GetComponent<UITexture>().mainTexture = www.texture;
            www.Dispose();
        }
    }
}
