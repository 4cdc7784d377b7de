/*
 * Follows one in-app purchase until the game has reported both a bag change and an ID message,
 * then closes the wait window and asks the main window to refresh. The constructor subscribes to
 * BAG_Money_BAG_CHANGE, and BuyIAPSuccess arms the tracking. BuyIAPFail closes the wait window and
 * shows tip text 400060.
 */
using UnityEngine;

public class DiamondChargeDelegate
{
    string productID;
    bool m_RecievePurchase = false;
    bool m_changed = false;
    bool m_recieveID = false;
    public DiamondChargeDelegate()
    {
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.BAG_Money_BAG_CHANGE, (EEventType eventID, object p1, object p2) =>
        {
            AfterBagChange((MessageFrom)p1);
        }
        );
    }
    public void purchaseFailed(string msg)
    {
        CDebug.Log("purchase Failed");
        Debug.Log(msg);
    }
    public void purchaseFinished(string msg)
    {
        GameRoot.m_bGetGoodList = true;
   
    }
    public void BuyIAPSuccess(string productAndTranIdentifier)
    {
        string[] productID_TransactionID = productAndTranIdentifier.Split(',');
        // Keeps only the text before the first comma. A string without a comma is stored whole.
        productID = productID_TransactionID[0];
        
        m_RecievePurchase = true;
       
        tortador.CSPackageBody body = new tortador.CSPackageBody();
    }
    public void AfterBagChange(MessageFrom type)
    {
        // Messages that arrive before BuyIAPSuccess are ignored.
        if (!m_RecievePurchase) 
            return;
        switch (type)
        {
                   case MessageFrom.TypeBag:
                m_changed = true;
                break;
            case MessageFrom.TypeID:
                m_recieveID = true;
                break;
        }
        // The two types may arrive in either order, and repeats of one type just keep its flag
        // set. Once both are seen, all three flags reset, so the next purchase must be armed
        // again.
        if (!(m_changed&&m_recieveID))
            return;
        m_changed = false;
        m_recieveID = false;
        m_RecievePurchase = false;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window,RessType.RT_CommonWindow, false);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow, null, null);
    }
    public void BuyIAPFail()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, false);
        CDebug.Log("BuyIAPFailed");
       
        GameRoot.GetGameSystem<CFightInfoSys>().setTipsMsg(TextData.GetText(400060));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tips_ui_window, RessType.RT_CommonWindow, true);
    }
}
