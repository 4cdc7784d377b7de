using tortador;
using UnityEngine;

public class MultiLangWindow : WindowRoot
{
	public override void InitWindow(bool open = true, int state = 0)
	{
		// State 1070 is passed on to the camera setup; every other state uses -1.
		if (state == 1070)
		{
			InitCamera(open, false, 1070, false);
		}
		else
		{
			InitCamera(open, false, -1, false);
		}
		base.InitWindow(open, state);
		if (open)
		{
			InitWindowDetail();
		}
	}

	private void InitWindowDetail()
	{
		// Text 1000 is read in each language so that every button names its language in that
		// language.
		string multiTxt = MultilingualSys.Instance.GetMultiTxt(1000, LangEnum.ZN);
		string multiTxt2 = MultilingualSys.Instance.GetMultiTxt(1000, LangEnum.EN);
		string multiTxt3 = MultilingualSys.Instance.GetMultiTxt(1000, LangEnum.TH);
		Transform trans = GetTrans("langZNBtn");
		SetLabel(GetTrans(trans, "Label"), "[ffe1ad]" + multiTxt);
		Transform trans2 = GetTrans("langEN");
		SetLabel(GetTrans(trans2, "Label"), "[ffe1ad]" + multiTxt2);
		Transform trans3 = GetTrans("langTH");
		SetLabel(GetTrans(trans3, "Label"), "[ffe1ad]" + multiTxt3);
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!CheckBtnCanClick(gb, false))
		{
			return;
		}
		base.HandleWidgetClick(gb);
		string name = gb.name;
		if (name == "langZNBtn")
		{
			MultilingualSys.Instance.SelectLang(LangEnum.ZN);
			InitWindow(false, 0);
		}
		else if (name == "langTH")
		{
			MultilingualSys.Instance.SelectLang(LangEnum.TH);
			InitWindow(false, 0);
		}
		else if (name == "langEN")
		{
			MultilingualSys.Instance.SelectLang(LangEnum.EN);
			InitWindow(false, 0);
		}
		else if (name == "cankao")
		{
			// The reference button closes the window only when m_type is not -1.
			if (MultiLangWindow.m_type != -1)
			{
				InitWindow(false, 0);
			}
		}
	}

	public static int m_type;
}
