/*
 * Lets the player choose how many of one bag item to sell, send the sell request, and refresh the
 * windows affected by the sale. InitWithId must set the static item before the window opens. Every
 * count change checks against the current pack quantity and calls refreshView to update the total
 * price and the count label. A press-and-hold on the plus or minus button also changes the count
 * from Update, alongside ordinary clicks.
 */
using UnityEngine;
using zenrelin;
using tortador;

public class SaleItemWindow : WindowRoot
{
	private bool m_isEnd = true;
	/// <summary>
	/// Static so that InitWithId can set it before the window instance opens; every display and
	/// sell step reads it.
	/// </summary>
	private static ResItem m_item;
	private int m_sellNum;
	private GameObject m_pressButton;
	private bool m_ispress;	
	private bool m_click ;
	private float m_time;
	private int m_state;

	public override void InitWindow (bool open = true, int state = 0)
	{
		InitCamera (open,true);
		base.InitWindow (open, state);
		m_state=state;
		if (open) {
			InitWindowDetail ();
		}
	}
	public static void InitWithId(int id)
	{
		m_item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(id) as ResItem;
	}

	public void InitWindowDetail ()
	{
		SetSprite (GetTrans ("frame").Find ("icon"), m_item.icon);

		SetItemQulity(GetTrans("frame").Find("square_quality"),m_item);

		SetLabel (GetTrans ("bg_name").Find ("name"), m_item.name);
		
		SetLabel (GetTrans ("Itemnum"), TortaDorTools.AssembleStr ("x", PackSys.CreateInstance ().GetItemByID (m_item.ID).num));
		
		SetLabel (GetTrans ("label_value_top"), m_item.price);
		CheckGemIsCanShow (GetTrans ("frame"), m_item, true);
		// Resetting to 0 and then calling AddFuction opens the window at 1 when at least one item
		// is owned, and at 0 otherwise.
		m_sellNum = 0;
		refreshView ();
		AddFuction();
	}

	void refreshView()
	{
		SetLabel (GetTrans ("label_value_below"), GetShowNumber(m_item.price * m_sellNum));
		SetLabel (GetTrans("label_value_center"), m_sellNum+"/"+PackSys.CreateInstance().GetItemByID(m_item.ID).num);
	}

	public override void ClearEventHandler ()
	{

		base.ClearEventHandler ();
	}

	
	protected override void CreateWindow ()
	{
		base.CreateWindow ();
		UIEventListener.Get ((GetTrans ("btn_reduce")).gameObject).onPress = onPressed;
		UIEventListener.Get ((GetTrans ("btn_plus")).gameObject).onPress = onPressed;
	}

	/// <summary>
	/// Records which button is held; releasing it resets the hold timer so that the next press
	/// waits again.
	/// </summary>
	void onPressed(GameObject button,bool ispress){
		CDebug.Log (button.name + "onPress" + ispress);
		m_pressButton = button;
		m_ispress = ispress;
		m_click = ispress;
		if (!ispress) {
			m_time = 0;
		}
	}


	void Update(){
		if (m_ispress) {
			m_time+=Time.deltaTime;
			// After more than one second of holding, every later frame changes the count by one,
			// still limited by 0 and the owned quantity.
			if(m_time>1.0f)
			{
				CDebug.Log("click in");
				if(m_pressButton.transform.name== "btn_reduce")
				{
					if (m_sellNum > 0) {
						m_sellNum--;
					}
				}else if(m_pressButton.transform.name== "btn_plus")
				{
					if (m_sellNum < PackSys.CreateInstance ().GetItemByID (m_item.ID).num) {
						m_sellNum++;
					}
				}
				refreshView ();
			}
		}
	}
	
	
	private void AddFuction(){
		// Stops at the owned quantity, so owning 5 keeps the count at 5 or below.
		if (m_sellNum < PackSys.CreateInstance ().GetItemByID (m_item.ID).num) {
			m_sellNum++;
		}
		refreshView ();
		m_click=true;
	}
	
	private void ReduceFuction(){

		if (m_sellNum > 0) {
			m_sellNum--;
		}
		refreshView ();
		m_click=true;
	}
	


	protected override void HandleWidgetClick (GameObject gb)
	{
		if(!CheckBtnCanClick(gb)) return;
		base.HandleWidgetClick (gb);
		string gbName = gb.transform.name;
		switch (gbName) {
		case "btn_reduce":
			ReduceFuction();
			break;
		case "btn_plus":
			AddFuction();
			break;
		case "bg5":
			// Sets the count to the full owned quantity.
			m_sellNum=PackSys.CreateInstance ().GetItemByID (m_item.ID).num;
			refreshView();
			break;
		case "btn_sell":
			// Refuses to send when nothing is chosen or when the pack now holds fewer than the
			// chosen count.
			if(m_sellNum==0||m_sellNum>PackSys.CreateInstance ().GetItemByID (m_item.ID).num) return;
			//数据 item.ID,m_sellNum
			CSPackageBody body = new CSPackageBody ();
			body.bagSellReq = new CSBagSellReq ();
			body.bagSellReq.id = m_item.ID;
			body.bagSellReq.num = m_sellNum;
			SendNetRequest (CS_CMD.CS_LOGIC_CMD_BAG_SELL_REQ, body, delegate(SCPackage msg) {
				PlayUISound(EnumUISounds.ES_Sell);

				if(m_state==1)
				{
                    // When opened with state 1, items of type 29 or 30 refresh the pet equipment
                    // bag at once; other items post a weapon-window refresh.
                    if (m_item.type == 29 || m_item.type == 30)
                    {
                        EventSys.Instance.AddEventNow(EEventType.PetSys_RefreshEquipBag,null,null);
                    }
                    else
                    {
                        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow, null, null);
                    }
				}
				else
				{
					WindowRoot m_win = TortaDorWindowMgr.Instance.GetWindowRoot (TortaDorWindowEnum.pack_ui_window);
					if (m_win != null && m_win.m_open) {
						PackWindow.m_isNeedSetChipBtn=false;
						TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_ui_window, true, m_win.m_selfOpenState);
					}
					//宝石
					if(m_item.type == (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(90000) as ResItem).type)
					{
						// A negative count tells the gem window how much was removed.
						CGemstoneSys.CGemComposeItem gemItem = new CGemstoneSys.CGemComposeItem(m_item.ID,-body.bagSellReq.num);
						GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_GemMainWindowRefresh, gemItem);
					}
				}
				InitWindow (false, 0);
				
				// The tip shows the count, the name and the total, so 3 items at price 50 report
				// 150.
				ShowTips(TextData.GetText(105002,m_sellNum.ToString(),m_item.name,(m_sellNum*m_item.price).ToString()));
			}, null, true, false);
			break;
		case "bgBtn":
		case "btn_close":
			if(m_state == 1)
			{
				InitWindow (false, 0);
			}
			else
			{
				// Outside state 1, closing reopens the pack window with its own open state if it
				// is showing, so that it refreshes.
				InitWindow (false, 0);

					WindowRoot m_win = TortaDorWindowMgr.Instance.GetWindowRoot (TortaDorWindowEnum.pack_ui_window);
					if (m_win != null && m_win.m_open) {
						TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.pack_ui_window, true, m_win.m_selfOpenState);
					}
			}
			break;
		default:
			break;
		}
	}
}
