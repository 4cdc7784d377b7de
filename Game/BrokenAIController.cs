/*
 * Monster AI that adds no behaviour beyond the base controller.
 */
using UnityEngine;

public class BrokenAIController : AIController
{
    public override void Init()
    {
        base.Init();

    }

    protected void Start()
    {
        base.Start();
    }
}
