/*
 * Rewrites the label text of the sibling UIInput whenever it changes, passing it through
 * ArabicTextFix.FixArabText and turning literal backslash-n sequences into real newlines.
 */
using UnityEngine;
using TortadorArabFixer;

public class InputArabicFixer : MonoBehaviour
{
    UIInput m_input = null;

    // Use this for initialization
    void Start()
    {
        m_input = transform.GetComponent<UIInput>();
    }

    // Update is called once per frame
    void Update()
    {
        if (m_input != null && m_input.label != null)
        {
            //初始值不一样打开一次重置一次就好了
            if (m_last_str != m_input.label.text)
            {
                m_last_str = TortadorArabFixer.ArabicTextFix.FixArabText(m_input.label.text);
                m_last_str = m_last_str.Replace("\\n","\n");
                m_input.label.text = m_last_str;
            }
        }
    }

    void SetLabel(UILabel uilabel, string txt)
    {
        if (uilabel == null) return;

        txt = txt.Replace("\\n", "\n");
        txt = TortadorArabFixer.ArabicTextFix.FixArabText(txt);
        uilabel.text = txt;
    }

    string m_last_str = "";

}
