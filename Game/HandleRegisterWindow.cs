/*
 * Account window that either registers a new user or binds a guest account, showing register_root
 * when m_selfOpenState is 0 and bond_root when it is 1. Inputs in both panels write into the same
 * three fields as the player types. Each button hands the name and the first password to
 * LantaVexSDKSys, but only after checkUserNameLegal accepts them.
 */
using System;
using UnityEngine;

public class HandleRegisterWindow : WindowRoot
{

	// 用户名
	private String m_userName;
	// 第一次密码输入
	private String m_firstPwd;
	// 第二次密码输入
	private String m_secPwd;

	public override void InitWindow(bool open=true,int state = 0)
	{
		InitCamera(open,false);
		base.InitWindow(open,state);
		if(open)
		{
			// 初始化当前界面的状态
			InitWindowDetail();
		}
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();

		Transform bindTrans = GetTrans("bond_root");
		Transform regTrans = GetTrans("register_root");
		// Both panels share these fields, so the latest edit from either panel is the one that
		// counts.
		AddInputChangeDelegate(GetTrans(regTrans,"UserName"),(str) => {m_userName = str;});
		AddInputChangeDelegate(GetTrans(regTrans,"firstPassWord"),(str)=> {m_firstPwd = str;});
		AddInputChangeDelegate(GetTrans(regTrans,"secPassWord"),(str)=> {m_secPwd = str;});
		AddInputChangeDelegate(GetTrans(bindTrans,"UserName"),(str) => {m_userName = str;});
		AddInputChangeDelegate(GetTrans(bindTrans,"firstPassWord"),(str)=> {m_firstPwd = str;});
		AddInputChangeDelegate(GetTrans(bindTrans,"secPassWord"),(str)=> {m_secPwd = str;});
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!CheckBtnCanClick(gb)) return;
		base.HandleWidgetClick(gb);
		switch(gb.name)
		{
		case "registerBtn":
			HandleRegisterBtn();

			break;
		case "bindAccBtn":
			HandleBindAccBtn();
			break;
		case "closeBtn":
			InitWindow(false,0);
			break;
		default:
			break;
		}
	}

	private void InitWindowDetail()
	{
		//如果绑定，就展示绑定界面。 如果不绑定，就展示注册界面
		Transform bindTrans = GetTrans("bond_root");
		Transform regTrans = GetTrans("register_root");
		switch(m_selfOpenState)
		{
		case 0:
			SetActive(bindTrans,false);
			SetActive(regTrans,true);
			break;
		case 1:
			SetActive(bindTrans,true);
			SetActive(regTrans,false);
			break;
		default:
			// Any other state closes the window at once.
			InitWindow(false,0);
			break;
		}
	}
	// 处理注册按钮
	private void HandleRegisterBtn()
	{
		if(checkUserNameLegal())
		{
			// Shows the wait window before the SDK call; binding does not.
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window,true,2);
			LantaVexSDKSys.Register(m_userName,m_firstPwd);
		}
	}
	// 处理绑定按钮
	private void HandleBindAccBtn()
	{
		if(checkUserNameLegal())
		{
			LantaVexSDKSys.BindGuestAccount(m_userName,m_firstPwd);
		}
	}

	private bool checkUserNameLegal()
	{
		if (String.IsNullOrEmpty(m_userName))
		{
			ShowTips(TextData.GetText(1141));
			return false;
		}

		// Names must be 3 to 18 characters long.
		if (m_userName.Length > 18 || m_userName.Length < 3)
		{
			ShowTips(TextData.GetText(1138));
			return false;
		}

		// Rejects here only when both passwords are empty; if just one is empty, the mismatch
		// check below catches it.
		if (String.IsNullOrEmpty(m_firstPwd) && String.IsNullOrEmpty(m_secPwd))
		{
			ShowTips(TextData.GetText(120007));
			return false;
		}

		if (m_firstPwd != m_secPwd)
		{
			ShowTips(TextData.GetText(120006));
			return false;
		}

		if (!isLegalCharacters(m_userName))
		{
			ShowTips(TextData.GetText(11));
			return false;
		}

		return true;
	}
	//判断用户名中是否有非法字符
	private bool isLegalCharacters(String strLegal)
	{
		// The name is lowercased first, so uppercase letters pass; a character is legal if its
		// code is in the lowercase-letter range, is a digit, or is one of '-', '.', '@' or '_'.
		char[] charTable = strLegal.ToLower().ToCharArray();
		
		for (int i = 0; i < strLegal.Length; i++)
		{
			try
			{
				int chrVal = Convert.ToInt16(charTable[i]);
				if ((chrVal < 97 || chrVal > 123) &&
				    (chrVal < 48 || chrVal > 57) &&
				    chrVal != 45 && chrVal != 46 && chrVal != 64 && chrVal != 95)
				{
					return false;
				}
			}
			catch (System.Exception)
			{
				// Convert.ToInt16 throws for characters above 32767, and such a character counts
				// as illegal.
				return false;
			}
		}
		
		return true;
	}

}
