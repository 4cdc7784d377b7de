/*
 * Rotates the object in world space while the left mouse button is held, turning horizontal drag
 * about world up and vertical drag about world right, each scaled by m_rotateAxis.
 */
using UnityEngine;

public class DragRotateObject : TortaDorMonoBehaviour
{
    public Vector2 m_rotateAxis = new Vector2(1.0f, 0.0f);
    private Vector3 m_prevPos;
    private bool m_isPress;

	void Start () 
    {
        m_isPress = false;
	}
	
	void Update () 
    {
        if(m_isPress)
        {
            if(Input.GetMouseButtonUp(0))
            {
                m_isPress = false;
                return;
            }
            // Previous minus current position, so a 10-pixel drag to the right with x scale 1
            // turns the object −10 degrees about world up.
            var dir = m_prevPos - Input.mousePosition;
            transform.Rotate(Vector3.up * dir.x * m_rotateAxis.x, Space.World);
            transform.Rotate(Vector3.right * dir.y * m_rotateAxis.y, Space.World);
            m_prevPos = Input.mousePosition;
        }
        else
        {
            if (Input.GetMouseButtonDown(0) && !m_isPress)
            {
                m_isPress = true;
                m_prevPos = Input.mousePosition;
            }
        }
	}
    
    void OnDisable()
    {        
        transform.localRotation = Quaternion.Euler(Vector3.zero);
        m_isPress = false;
    }
}
