/*
 * Turns a held add or reduce button into repeated value changes. SetParam supplies the button-name
 * prefixes and callbacks. HandleWidgetPressed matches the pressed object's name by prefix and,
 * after a 0.5 s timer, starts DoingPressAddItem unless SetDragingFlag or SetClickFlag set a flag
 * in the meantime. The coroutine calls the repeat callback with ±1 until pressTime is reached,
 * then with a larger step taken from ConstantsData. It ends when the callback returns false or
 * ResetState clears the pressed button, which HandleWidgetRelease does for either button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIPressAutoRepeat : MonoBehaviour
{
	public delegate bool PressAutoRepeatCallBack(Transform trans, int change_value);

	public delegate Transform GetRootTransCallBack(Transform trans);

	private enum PressedBtn
	{
		none,
		add_btn,
		reduce_btn
	}

	private string m_add_btn_name = "";

	private string m_reduce_btn_name = "";

	private PressAutoRepeatCallBack m_repeat_func;

	private GetRootTransCallBack m_get_add_root_trans_func;

	private GetRootTransCallBack m_get_reduce_root_trans_func;

	private bool m_scr_draging;

	private Coroutine m_repeat_cor;

	private PressedBtn m_pressed_btn;

	private bool m_is_click_happen;

	private bool m_is_press_happen;

	public void SetParam(string add_btn_name, string reduce_btn_name, PressAutoRepeatCallBack repeat_func, GetRootTransCallBack get_add_root_trans_func, GetRootTransCallBack get_reduce_root_trans_func)
	{
		m_add_btn_name = add_btn_name;
		m_reduce_btn_name = reduce_btn_name;
		m_repeat_func = repeat_func;
		m_get_add_root_trans_func = get_add_root_trans_func;
		m_get_reduce_root_trans_func = get_reduce_root_trans_func;
	}

	public void HandleWidgetPressed(UIButtonMessage.PressObject pressObj, float time = 0.1f, float pressTime = 0.5f)
	{
		string asdName = pressObj.m_GameObject.name;
		Transform root_trans = null;
		// Clearing the flags on each press lets a drag or click reported during the 0.5 s delay
		// cancel the timer callback.
		m_is_click_happen = false;
		m_scr_draging = false;
		m_is_press_happen = false;
		// The add prefix is checked first, so it wins when one prefix starts the other; an empty
		// prefix matches every name.
		if (asdName.Length >= m_add_btn_name.Length && asdName.Substring(0, m_add_btn_name.Length).Equals(m_add_btn_name))
		{
			TimerSys.Instance.AddTimerEventByLeftTime(delegate
				{
					if (!m_scr_draging && !m_is_click_happen)
					{ m_pressed_btn = PressedBtn.add_btn;
					m_is_press_happen = true;
						// The optional root callback picks the transform that is handed to the
						// repeat callback.
						if (m_get_add_root_trans_func != null)
						{
							root_trans = m_get_add_root_trans_func(pressObj.m_GameObject.transform);
						}
						else
						{
							root_trans = pressObj.m_GameObject.transform;
						}
						// Stops any running repeat coroutine first, so only one drives the value
						// at a time.
						if (m_repeat_cor != null)
						{
							StopCoroutine(m_repeat_cor);
							m_repeat_cor = null;
						}
						m_repeat_cor = StartCoroutine(DoingPressAddItem(root_trans, time, pressTime));}
					
				}, 0.5f);
		}
		else if (asdName.Length >= m_reduce_btn_name.Length && asdName.Substring(0, m_reduce_btn_name.Length).Equals(m_reduce_btn_name))
		{
			TimerSys.Instance.AddTimerEventByLeftTime(delegate
				{
					if (!m_scr_draging && !m_is_click_happen)
					{
						m_pressed_btn = PressedBtn.reduce_btn;
					m_is_press_happen = true;
						if (m_get_reduce_root_trans_func != null)
						{
							root_trans = m_get_reduce_root_trans_func(pressObj.m_GameObject.transform);
						}
						else
						{
							root_trans = pressObj.m_GameObject.transform;
						}
						if (m_repeat_cor != null)
						{
							StopCoroutine(m_repeat_cor);
							m_repeat_cor = null;
						}
						m_repeat_cor = StartCoroutine(DoingPressAddItem(root_trans, time, pressTime));
					}
				}, 0.5f);
		}
	}

	public void HandleWidgetRelease(UIButtonMessage.PressObject pressObj)
	{
		string name = pressObj.m_GameObject.name;
		if ((name.Length >= m_add_btn_name.Length && name.Substring(0, m_add_btn_name.Length).Equals(m_add_btn_name)) || (name.Length >= m_reduce_btn_name.Length && name.Substring(0, m_reduce_btn_name.Length).Equals(m_reduce_btn_name)))
		{
			ResetState();
		}
	}

	public void ResetState()
	{
		m_pressed_btn = PressedBtn.none;
		if (m_repeat_cor != null)
		{
			StopCoroutine(m_repeat_cor);
			m_repeat_cor = null;
		}
	}

	public void SetDragingFlag(bool flag)
	{
		m_scr_draging = flag;
	}

	public void SetClickFlag(bool flag)
	{
		m_is_click_happen = flag;
	}

	public bool GetPressFlag()
	{
		return m_is_press_happen;
	}

	/// <summary>
	/// press_time grows by time on each pass, not by the real time waited. With the defaults of 0.1
	/// and 0.5, about the first five calls use ±1 and later calls use the larger step.
	/// </summary>
	private IEnumerator DoingPressAddItem(Transform trans, float time, float pressTime)
	{
		float press_time = 0f;
		int plus;
		int offset_num;
		while (m_pressed_btn != PressedBtn.none)
		{
			plus = 1;
			// Both step sizes are negated for the reduce button.
			offset_num = (int)ConstantsData.GetValue(811402);
			if (m_pressed_btn == PressedBtn.reduce_btn)
			{
				plus = -1;
				offset_num *= -1;
			}
			if (m_repeat_func != null)
			{
				if (press_time - pressTime < 0f)
				{
					// A false return from the callback ends the coroutine.
					if (!m_repeat_func(trans, plus))
					{
						break;
					}
				}
				else if (!m_repeat_func(trans, offset_num))
				{
					break;
				}
			}
			press_time += time;
			if (press_time - pressTime >= 0f)
			{
				// Past the threshold, each wait lasts 1 divided by ConstantsData entry 811401
				// seconds, so a value of 10 gives 0.1 s.
				yield return new WaitForSeconds((float)(1.0 / ConstantsData.GetValue(811401)));
				continue;
			}
			yield return new WaitForSeconds(time);
		}
	}
}
