/*
 * Shows a vertical pop-up menu with one button per supplied text and reports which button was
 * clicked by its index. RefreshView grows the background to fit the texts, then either reuses
 * pooled button and separator clones or clones the hidden templates. It stacks the buttons from
 * the top and moves the window to the vertical position of a given screen point. Clones are named
 * "btn" plus their index, and OnBtnClicked parses that index back out of the name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class HandleGuildMemberOpWindow : WindowRoot
{
    //回调//
    public Action<int> m_onBtnClicked;//按键点击
    //-UIElement-//
    Transform m_bg;
    Transform m_line;
    Transform m_btn;
    Vector2 btnSize;
    //-LogicData-//
    int m_btnCount = 1;
    List<Transform> m_btns;
    List<Transform> m_lines;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, -1, false);
        base.InitWindow(open, state);
        // Closing deactivates every pooled clone so that none stay visible. The lists must already
        // exist, so CreateWindow has to run first.
        if (!open)
        {
            HideGO();
        }
    }

    private void HideGO()
    {
        for (int i = 0; i < m_btns.Count; i++)
        {
            SetActive(m_btns[i], false);
        }
        for (int i = 0; i < m_lines.Count; i++)
        {
            SetActive(m_lines[i], false);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        this.SetUIElement();
    }

    private void SetUIElement()
    {
        m_bg = GetTrans("bg");
        m_line = GetTrans("line");
        m_btn = GetTrans("Btn");
        m_btns = new List<Transform>();
        m_lines = new List<Transform>();
        UISprite sprite = m_bg.GetComponent<UISprite>();
        // Read once, before RefreshView resizes the sprite, so btnSize.y stays the height of a
        // single button slot.
        btnSize = new Vector2(sprite.width, sprite.height);
    }

    public void RefreshView(List<string> txts, Vector3 pos)
    {
        //设置View大小并在相应的位置放置相应的元素//
        m_btnCount = txts.Count;
        UISprite[] sprites = m_bg.GetComponents<UISprite>();
        if (sprites.Length <= 0)
        {
            return;
        }

        // Every UISprite on the background gets the same height: the button count times the slot
        // height.
        for (int i = 0; i < sprites.Length; i++)
        {
            UISprite sprite = sprites[i];
            sprite.height = (int)btnSize.y * m_btnCount;
        }
        // height is half the total. For example, a slot height of 80 and 3 texts give 240, so
        // height is 120 and the button centers land at 80, 0 and -80.
        int height = sprites[0].height >> 1;

        for (int i = 0; i < m_btnCount; i++)
        {
            GameObject tmpGo = null;
            // Reuses the existing clone for index i. Otherwise the template is cloned, named "btn"
            // plus i and added to the pool.
            if (m_btns.Count >= i + 1)
            {
                tmpGo = m_btns[i].gameObject;
            }
            else
            {
                tmpGo = GameObject.Instantiate(m_btn.gameObject) as GameObject;
                m_btns.Add(tmpGo.transform);
                tmpGo.name = "btn" + i;
                tmpGo.transform.parent = m_btn.parent;
                // Assigning transform.parent keeps the world transform, so the template's local
                // scale is copied back explicitly.
                tmpGo.transform.localScale = m_btn.localScale;
            }

            float yOff = height - (i + 0.5f) * btnSize.y;
            tmpGo.transform.localPosition = new Vector3(tmpGo.transform.localPosition.x, yOff, tmpGo.transform.localPosition.z);
            SetActive(tmpGo.transform, true);
            Transform _btn = this.GetTrans(tmpGo.transform, "btn");
            BoxCollider btCollider = _btn.GetComponent<BoxCollider>();
            btCollider.center = Vector3.zero;
            this.SetLabel(tmpGo.transform, txts[i]);
            // A separator goes below every button except the last, half a slot under its center.
            // With the numbers above, the separators sit at 40 and -40.
            if (i != m_btnCount - 1)
            {
                GameObject tmpLine = null;
                if (m_lines.Count >= i + 1)
                {
                    tmpLine = m_lines[i].gameObject;
                }
                else
                {
                    tmpLine = GameObject.Instantiate(m_line.gameObject) as GameObject;
                    m_lines.Add(tmpLine.transform);
                    tmpLine.name = "line" + i;
                    tmpLine.transform.parent = m_line.parent;
                    tmpLine.transform.localScale = m_line.localScale;
                }

                tmpLine.transform.localPosition = new Vector3(m_line.transform.localPosition.x,
                                                    yOff - btnSize.y * 0.5f,
                                                    m_line.transform.localPosition.z);
                SetActive(tmpLine.transform, true);
            }
        }

        // The templates are hidden so that only the positioned clones show.
        SetActive(m_btn, false);
        SetActive(m_line, false);

        //计算窗口位置//
        Vector3 posWorld = GetCameraStruct().m_camera.ScreenToWorldPoint(pos);
        // Only the y of the screen point is used. x is forced to -1.6 when
        // LocalSys.Instance.IsArab is true and kept otherwise.
        this.transform.position = new Vector3(LocalSys.Instance.IsArab ? -1.6f : this.transform.position.x, posWorld.y, this.transform.position.z);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
            return;

        base.HandleWidgetClick(gb);

        switch (gb.name)
        {
            case "bgBtn":
                InitWindow(false);
                break;
            default:
                // The collider sits on each clone's "btn" child, so the index is carried by the
                // parent's name.
                OnBtnClicked(gb.transform.parent.name);
                break;
        }
    }

    private void OnBtnClicked(string name)
    {
        // The check is case-sensitive, so the template named "Btn" is rejected. A clone named
        // "btn2" yields index 2.
        if (!name.Contains("btn"))
        {
            return;
        }

        string id = name.Substring("btn".Length);
        int index;
        if (int.TryParse(id, out index))
        {
            if (!NullUtil.IsNull(m_onBtnClicked))
            {
                m_onBtnClicked(index);
            }
        }
    }

    public void ClearDelegate()
    {
        this.m_onBtnClicked = null;
    }
}
