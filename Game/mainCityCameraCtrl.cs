/*
 * Pans the main-city camera sideways when the player drags a finger or mouse, and the pan keeps
 * gliding after release. Drag distance is measured in fractions of the screen width and scaled by
 * DRAG_SPEED. It is then clamped to x bounds that are widened on screens taller than 0.5625
 * height/width. Every move raises UpdateMain2UI. Input is ignored while the new-player guide
 * forbids dragging, and a press that began on UI never pans.
 */
using UnityEngine;

public class mainCityCameraCtrl : TortaDorMonoBehaviour
{
    private float DRAG_SPEED = 100f;
    private float m_maxDis = 41f;
    private float m_minDis = -69f;
    private float m_inertiaStopSpeed = 2f;

    private bool m_clickUI = false;
    private bool m_hasInitLastPressPos = false;
    private float m_lastPressPos;
    private Transform m_currentTrans;
    private float m_lastDragSpeed;

    void Start()
    {
        m_currentTrans = transform;

        float height = Screen.height * 1f / Screen.width;
        float heighDis = height - 0.5625f;
        // Example: on a 2000x1300 screen, height/width is 0.65 and heighDis is 0.0875. The maximum
        // becomes 45.375 and the minimum becomes -73.1125. At a ratio of 0.5625, the bounds stay
        // at 41 and -69.
        m_maxDis += 50f * heighDis;
        m_minDis -= 47f * heighDis;

        UpdateTrans(0);
    }

    private void Update()
    {
        if (!NewPlayerGuideSys.Instance.CheckCanDragMainCity())
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            // Whether the press hit UI is decided only on the frame the button goes down, and that
            // result holds until release.
            m_clickUI = TortaDorUITools.CheckClickUI();
        }
        if (Input.GetMouseButton(0) && !m_clickUI)
        {
            // The first frame of a press only records the start position, so the drag produces no
            // jump.
            if (!m_hasInitLastPressPos)
            {
                m_hasInitLastPressPos = true;
                m_lastPressPos = camera.ScreenToViewportPoint(Input.mousePosition).x;
            }
            else
            {
                float posX = Input.mousePosition.x * 1.0f / Screen.width;
                float delta = posX - m_lastPressPos;
                // The drag speed is kept in screen widths per second for the inertia. A frame
                // delta of 0.01 moves the camera by 1 unit.
                m_lastDragSpeed = delta / Time.deltaTime;
                UpdateTrans(delta);
                m_lastPressPos = posX;
            }
        }
        else
        {
            if (m_lastDragSpeed != 0)
            {
                UpdateInertia();
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            m_hasInitLastPressPos = false;
            m_clickUI = false;
        }
    }

    private void UpdateInertia()
    {
        // Each frame the speed shrinks toward 0 by the fraction deltaTime×2. At 60 fps that keeps
        // about 96.7% of it. Lerp clamps its factor, so a frame of 0.5 seconds or longer stops the
        // glide at once.
        m_lastDragSpeed = Mathf.Lerp(m_lastDragSpeed, 0, Time.deltaTime * m_inertiaStopSpeed);
        float delta = m_lastDragSpeed * Time.deltaTime;
        UpdateTrans(delta);
        if (Mathf.Abs(m_lastDragSpeed) <= 0.001f)
        {
            m_lastDragSpeed = 0;
        }
    }

	public void UpdateTrans(float delta)
	{
		if(NullUtil.IsNull(m_currentTrans))
		{
			m_currentTrans = transform;
		}
		
        Vector3 pos = m_currentTrans.localPosition;
        pos.x += delta * DRAG_SPEED;
        // Clamping keeps the camera x between m_minDis and m_maxDis.
        if (pos.x >= m_maxDis)
        {
            pos.x = m_maxDis;
        }
        else if (pos.x <= m_minDis)
        {
            pos.x = m_minDis;
        }
        m_currentTrans.localPosition = pos;

        EventSys.Instance.AddEventNow(EEventType.UpdateMain2UI);
    }
}
