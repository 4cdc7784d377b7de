//***************************************************
//  描述: 文本框效果及运动
//***************************************************
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Shows a guide text box in three tween phases, from a pop-in to an overshoot to a settle, and
/// then bobs its node back and forth along one axis chosen by the direction code. Show is the entry
/// point; it starts the PlayAnimation coroutine, which ends by calling PlayMove, and from then on
/// Update does the bobbing.
/// </summary>
public class GuideTextBoxController : TortaDorMonoBehaviour
{
    /// <summary>
    /// Target size of the box, read from the widget in Show before PlayAnimation overwrites the
    /// widget size. The box grows to 1.1 times this size and settles back to it.
    /// </summary>
    private Vector2 m_textBoxSize;
    private TweenPosition m_nodeTP;
    private TweenAlpha m_textBoxTA;
    private TweenScale m_textBoxTS;
    private TweenHeight m_textBoxTH;
    private TweenWidth m_textBoxTW;
    private TweenAlpha m_textTA;
    private TweenAlpha m_arrowTA;
    /// <summary>
    /// Start size for the reveal: the box is set to 104 by 110 before it widens toward its target.
    /// </summary>
    private Vector2 m_textBoxSpriteSize = new Vector2(104, 110);
    private Transform m_textBox;
    private Transform m_text;
    private Transform m_arrow;
    private Transform m_node;
    private UIWidget m_textBoxWidget;

    /// <summary>
    /// Direction code read by PlayMove and Update. 2 bobs down, 4 right, 6 up and 8 left; any other
    /// value leaves the node still, because no branch in Update matches it.
    /// </summary>
    private int m_dir;

    //移动相关
    private bool m_canMove = false;
    private float m_updateMoveTime = 0f; //表示当前时间
    private Vector3 m_moveFrom; //移动始端坐标
    private Vector3 m_moveTo; //移动终端坐标
    /// <summary>
    /// Bob speed in units per second, set by PlayMove.
    /// </summary>
    private float m_disInterval;
    private bool m_dirFT; //True指向末端,否则指向始端

	/// <summary>
	/// 正在播放文本框动画
	/// </summary>
	public static bool m_isPlayAnim = false;

	/// <summary>
	/// Finds the four children by name and gets or adds each tween on them. Each tween is left
	/// disabled so it does not play before PlayAnimation sets its from, to and duration. This runs
	/// on every Show.
	/// </summary>
	private void Init()
	{
		m_textBox = NewPlayerGuideStepExecution.GetTrans(transform, "bg");
		m_text = NewPlayerGuideStepExecution.GetTrans(transform, "txt");
		m_arrow = NewPlayerGuideStepExecution.GetTrans(transform, "arrow");
		m_node = NewPlayerGuideStepExecution.GetTrans(transform, "node");

		//锚点非居中
		m_node.transform.localPosition = Vector3.zero;

		m_nodeTP = TortaDorTools.GetOrAddComponent<TweenPosition>(m_node.gameObject);
		m_nodeTP.enabled = false;

		m_textBoxTA = TortaDorTools.GetOrAddComponent<TweenAlpha>(m_textBox.gameObject);
		m_textBoxTA.enabled = false;

		m_textBoxTS = TortaDorTools.GetOrAddComponent<TweenScale>(m_textBox.gameObject);
		m_textBoxTS.enabled = false;

		m_textBoxTH = TortaDorTools.GetOrAddComponent<TweenHeight>(m_textBox.gameObject);
		m_textBoxTH.enabled = false;

		m_textBoxTW = TortaDorTools.GetOrAddComponent<TweenWidth>(m_textBox.gameObject);
		m_textBoxTW.enabled = false;

		m_textTA = TortaDorTools.GetOrAddComponent<TweenAlpha>(m_text.gameObject);
		m_textTA.enabled = false;

		m_arrowTA = TortaDorTools.GetOrAddComponent<TweenAlpha>(m_arrow.gameObject);
		m_arrowTA.enabled = false;

		m_textBoxWidget = m_textBox.GetComponent<UIWidget>();
	}

	//设置方向
	public void Show(int dir)
	{
		m_dir = dir;
		// Stops any bobbing left from an earlier Show until the new reveal has finished.
		m_canMove = false;

		//新手引导动画播放中
		m_isPlayAnim = true;

		// Init must come first, because SetTextBoxSize reads m_textBoxWidget, which Init assigns.
		// The size is captured here, before PlayAnimation shrinks the widget to the sprite size.
		Init();	
		SetTextBoxSize();

		gameObject.SetActive(true);
		StartCoroutine(PlayAnimation());
	}

    IEnumerator PlayAnimation()
    {
        // Alpha starts at 0, so the box stays hidden until the alpha tween begins.
        UIWidget tb = m_textBox.GetComponent<UIWidget>();
        //默认无alpha
        if (tb != null)
        {
            tb.alpha = 0;
        }

        // Waits one frame with alpha at 0, so the box is not shown at full size and opacity for a
        // frame.
        yield return new WaitForEndOfFrame();

        gameObject.SetActive(true);
        m_node.gameObject.SetActive(true);

        m_arrow.gameObject.SetActive(false);
        UILabel label = m_text.GetComponent<UILabel>();
        // Keeps the label's color but sets its alpha to 0, so the text can fade in through
        // m_textTA.
        label.color = new Color(label.color.r, label.color.g, label.color.b, 0f);
        m_text.gameObject.SetActive(true);

        // Collapses the box to the sprite size; the width and height tweens below grow it from
        // here.
        m_textBoxWidget.width = (int)m_textBoxSpriteSize.x;
        m_textBoxWidget.height = (int)m_textBoxSpriteSize.y;

        // Phase one lasts 0.13 s: the box scales from 1.1 down to 1 while fading in. The text fade
        // lasts 0.37 s, so it runs on through the next two phases.
        m_textBoxTS.from = new Vector3(1.1f, 1.1f, 1f);
        m_textBoxTS.to = new Vector3(1f, 1f, 1f);
        m_textBoxTS.duration = 0.13f;
        m_textBoxTS.ResetToBeginning();
        m_textBoxTS.PlayForward();
        m_textBoxTS.enabled = true;

        m_textBoxTA.from = 0f;
        m_textBoxTA.to = 1f;
        m_textBoxTA.duration = 0.13f;
        m_textBoxTA.ResetToBeginning();
        m_textBoxTA.PlayForward();
        m_textBoxTA.enabled = true;

        m_textTA.from = 0f;
        m_textTA.to = 1f;
        m_textTA.duration = 0.37f;
        m_textTA.ResetToBeginning();
        m_textTA.PlayForward();
        m_textTA.enabled = true;

        yield return new WaitForSeconds(0.13f);

        // Phase two lasts 0.2 s: width and height grow past the target to 1.1 times it. For a 300
        // by 120 box, that is from 104 by 110 to 330 by 132. The arrow appears and fades in over
        // 0.27 s.
        m_textBoxTW.from = m_textBoxWidget.width;
        m_textBoxTW.to = (int)(m_textBoxSize.x * 1.1f);
        m_textBoxTW.duration = 0.2f;
        m_textBoxTW.ResetToBeginning();
        m_textBoxTW.PlayForward();
        m_textBoxTW.enabled = true;

        m_textBoxTH.from = m_textBoxWidget.height;
        m_textBoxTH.to = (int)(m_textBoxSize.y * 1.1f);
        m_textBoxTH.duration = 0.2f;
        m_textBoxTH.ResetToBeginning();
        m_textBoxTH.PlayForward();
        m_textBoxTH.enabled = true;

        m_arrow.gameObject.SetActive(true);
        m_arrowTA.from = 0f;
        m_arrowTA.to = 1f;
        m_arrowTA.duration = 0.27f;
        m_arrowTA.ResetToBeginning();
        m_arrowTA.PlayForward();
        m_arrowTA.enabled = true;

        yield return new WaitForSeconds(0.2f);

        // Phase three lasts 0.07 s: the size settles from 1.1 times the target back to the target,
        // 330 by 132 down to 300 by 120 in the same example.
        m_textBoxTW.from = (int)(m_textBoxSize.x * 1.1f);
        m_textBoxTW.to = (int)m_textBoxSize.x;
        m_textBoxTW.duration = 0.07f;
        m_textBoxTW.ResetToBeginning();
        m_textBoxTW.PlayForward();
        m_textBoxTW.enabled = true;

        m_textBoxTH.from = (int)(m_textBoxSize.y * 1.1f);
        m_textBoxTH.to = (int)m_textBoxSize.y;
        m_textBoxTH.duration = 0.07f;
        m_textBoxTH.ResetToBeginning();
        m_textBoxTH.PlayForward();
        m_textBoxTH.enabled = true;

        // The shared flag clears right after the settle, before the 0.5 s pause that comes ahead
        // of bobbing.
        yield return new WaitForSeconds(0.07f);

		//新手引导动画播放完成
		m_isPlayAnim = false;

        yield return new WaitForSeconds(0.5f);

        // Bobbing starts from wherever the node is at this moment. After PlayMove, only m_nodeTP's
        // transform is used, so the other tweens are destroyed and their fields cleared.
        PlayMove();

        //移动动画设置完毕，销毁复合动画tween
        UnityEngine.Object.Destroy(m_textBoxTA);
        m_textBoxTA = null;

        UnityEngine.Object.Destroy(m_textBoxTS);
        m_textBoxTS = null;

        UnityEngine.Object.Destroy(m_textBoxTH);
        m_textBoxTH = null;

        UnityEngine.Object.Destroy(m_textBoxTW);
        m_textBoxTW = null;

        UnityEngine.Object.Destroy(m_textTA);
        m_textTA = null;

        UnityEngine.Object.Destroy(m_arrowTA);
        m_arrowTA = null;
    }

    //覆写Update方法,实现物体的平动,效率考虑
    protected void Update()
    {
        // Each frame moves the node along one axis at m_disInterval units per second, toward
        // m_moveTo or m_moveFrom as m_dirFT says. Once the node reaches or passes that end,
        // m_dirFT flips. The position is not clamped, so the node can pass an end by up to one
        // frame's step before it turns.
        if (m_canMove)
        {
            // Direction 2: m_moveTo lies 10 below m_moveFrom, so the forward leg lowers y and the
            // return leg raises it back.
            if (m_dir == 2)
            {
                if (m_dirFT)
                {
                    if (m_nodeTP.transform.localPosition.y > m_moveTo.y)
                    {
                        m_nodeTP.transform.localPosition = new Vector3(m_nodeTP.transform.localPosition.x, m_nodeTP.transform.localPosition.y - m_disInterval * Time.deltaTime, m_nodeTP.transform.localPosition.z);
                    }
                    else
                    {
                        m_dirFT = !m_dirFT;
                    }
                }
                else
                {
                    if (m_nodeTP.transform.localPosition.y < m_moveFrom.y)
                    {
                        m_nodeTP.transform.localPosition = new Vector3(m_nodeTP.transform.localPosition.x, m_nodeTP.transform.localPosition.y + m_disInterval * Time.deltaTime, m_nodeTP.transform.localPosition.z);
                    }
                    else
                    {
                        m_dirFT = !m_dirFT;
                    }
                }
            }
            else if (m_dir == 4)
            {
                // Direction 4: the forward leg raises x toward a point 10 units to the right, and
                // the return leg lowers it.
                if (m_dirFT)
                {
                    if (m_nodeTP.transform.localPosition.x < m_moveTo.x)
                    {
                        m_nodeTP.transform.localPosition = new Vector3(m_nodeTP.transform.localPosition.x + m_disInterval * Time.deltaTime, m_nodeTP.transform.localPosition.y, m_nodeTP.transform.localPosition.z);
                    }
                    else
                    {
                        m_dirFT = !m_dirFT;
                    }
                }
                else
                {
                    if (m_nodeTP.transform.localPosition.x > m_moveFrom.x)
                    {
                        m_nodeTP.transform.localPosition = new Vector3(m_nodeTP.transform.localPosition.x - m_disInterval * Time.deltaTime, m_nodeTP.transform.localPosition.y, m_nodeTP.transform.localPosition.z);
                    }
                    else
                    {
                        m_dirFT = !m_dirFT;
                    }
                }
            }
            else if (m_dir == 6)
            {
                // Direction 6: the forward leg raises y toward a point 10 units up, and the return
                // leg lowers it.
                if (m_dirFT)
                {
                    if (m_nodeTP.transform.localPosition.y < m_moveTo.y)
                    {
                        m_nodeTP.transform.localPosition = new Vector3(m_nodeTP.transform.localPosition.x, m_nodeTP.transform.localPosition.y + m_disInterval * Time.deltaTime, m_nodeTP.transform.localPosition.z);
                    }
                    else
                    {
                        m_dirFT = !m_dirFT;
                    }
                }
                else
                {
                    if (m_nodeTP.transform.localPosition.y > m_moveFrom.y)
                    {
                        m_nodeTP.transform.localPosition = new Vector3(m_nodeTP.transform.localPosition.x, m_nodeTP.transform.localPosition.y - m_disInterval * Time.deltaTime, m_nodeTP.transform.localPosition.z);
                    }
                    else
                    {
                        m_dirFT = !m_dirFT;
                    }
                }
            }
            else if (m_dir == 8)
            {
                // Direction 8: the forward leg lowers x toward a point 10 units to the left, and
                // the return leg raises it.
                if (m_dirFT)
                {
                    if (m_nodeTP.transform.localPosition.x >= m_moveTo.x)
                    {
                        m_nodeTP.transform.localPosition = new Vector3(m_nodeTP.transform.localPosition.x - m_disInterval * Time.deltaTime, m_nodeTP.transform.localPosition.y, m_nodeTP.transform.localPosition.z);
                    }
                    else
                    {
                        m_dirFT = !m_dirFT;
                    }
                }
                else
                {
                    if (m_nodeTP.transform.localPosition.x <= m_moveFrom.x)
                    {
                        m_nodeTP.transform.localPosition = new Vector3(m_nodeTP.transform.localPosition.x + m_disInterval * Time.deltaTime, m_nodeTP.transform.localPosition.y, m_nodeTP.transform.localPosition.z);
                    }
                    else
                    {
                        m_dirFT = !m_dirFT;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Records the node's current position as one end and puts the other end 10 units away on the
    /// axis picked by m_dir. It then turns on Update's bobbing, heading for m_moveTo first.
    /// </summary>
    private void PlayMove()
    {
        m_moveFrom = m_nodeTP.transform.localPosition;
        float canMoveLen = 10f;

        if (m_dir == 2)
        {
            m_moveTo = new Vector3(m_nodeTP.transform.localPosition.x, m_nodeTP.transform.localPosition.y - canMoveLen, m_nodeTP.transform.localPosition.z);
        }
        else if (m_dir == 4)
        {
            m_moveTo = new Vector3(m_nodeTP.transform.localPosition.x + canMoveLen, m_nodeTP.transform.localPosition.y, m_nodeTP.transform.localPosition.z);
        }
        else if (m_dir == 6)
        {
            m_moveTo = new Vector3(m_nodeTP.transform.localPosition.x, m_nodeTP.transform.localPosition.y + canMoveLen, m_nodeTP.transform.localPosition.z);
        }
        else if (m_dir == 8)
        {
            m_moveTo = new Vector3(m_nodeTP.transform.localPosition.x - canMoveLen, m_nodeTP.transform.localPosition.y, m_nodeTP.transform.localPosition.z);
        }

        // At 20 units per second, each 10-unit leg takes about 0.5 s, so one full round trip takes
        // about 1 s.
        m_disInterval = canMoveLen * 2f; //设置10位移0.5秒


        m_canMove = true;//开始移动
        m_dirFT = true;
        m_updateMoveTime = 0f;
    }

    /// <summary>
    /// Reads the widget's current size. It needs Init to have run first, and must run before
    /// PlayAnimation resets the widget to 104 by 110.
    /// </summary>
    private void SetTextBoxSize()
    {
        m_textBoxSize = new Vector2(m_textBoxWidget.width, m_textBoxWidget.height);
    }
}
