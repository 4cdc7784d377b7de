/*
 * Adds a HighlightableObject to its GameObject and drives it from the keyboard: Tab or Q switches
 * constant highlighting, with Q using the immediate variant. Z turns it off.
 */
using UnityEngine;

public class HighlightingController : MonoBehaviour
{
	protected HighlightableObject ho;
	private void Awake ()
	{
		this.ho = base.gameObject.AddComponent<HighlightableObject> ();
	}
	private void Update ()
	{
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            ho.ConstantSwitch();
        }
        else if (Input.GetKeyDown(KeyCode.Q))
        {
            ho.ConstantSwitchImmediate();
        }
        
		if (Input.GetKeyDown (KeyCode.Z))
		{
			this.ho.Off ();
		}

        // Empty hook called at the end of every Update so subclasses can add per-frame work.
        this.AfterUpdate();
    }

    protected virtual void AfterUpdate()
    {    
    }
}
