/*
 * A language picker window whose three buttons are labelled with text 1000 in each language.
 * Clicking one selects that language and closes the window. The "cankao" button closes it only
 * when the static m_type is not -1.
 */
using tortador;
using UnityEngine;

public class MultiLangWindow : WindowRoot
{
	public override void InitWindow(bool open = true, int state = 0)
	{
		// State 1070 is passed on to InitCamera; any other state uses -1.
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
		string znText = MultilingualSys.Instance.GetMultiTxt(1000, LangEnum.ZN);
		string enText = MultilingualSys.Instance.GetMultiTxt(1000, LangEnum.EN);
		string thText = MultilingualSys.Instance.GetMultiTxt(1000, LangEnum.TH);
		Transform znBtn = GetTrans("langZNBtn");
		SetLabel(GetTrans(znBtn, "Label"), "[ffe1ad]" + znText);
		Transform enBtn = GetTrans("langEN");
		SetLabel(GetTrans(enBtn, "Label"), "[ffe1ad]" + enText);
		Transform thBtn = GetTrans("langTH");
		SetLabel(GetTrans(thBtn, "Label"), "[ffe1ad]" + thText);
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
			// With m_type at -1, this button leaves the window open, so a language must be chosen.
			if (MultiLangWindow.m_type != -1)
			{
				InitWindow(false, 0);
			}
		}
	}

	public static int m_type;
}
