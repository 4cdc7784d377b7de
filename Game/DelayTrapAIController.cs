using UnityEngine;

/// <summary>
/// Holds no behaviour of its own beyond AIController.
/// </summary>
public class DelayTrapAIController : AIController
{
    
    // Use this for initialization
    void Start () 
	{
    }

    // Update is called once per frame
    void Update () 
	{
    }
}
