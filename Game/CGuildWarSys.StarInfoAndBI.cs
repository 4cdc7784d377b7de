using System;

// The settlement coroutine in CGuildWarSys.Settlement.cs calls these from another version of the game.
public partial class CGuildWarSys : ISystem
{
    // This version has no star-info message for the inter-server guild war, so nothing is asked
    // and cb is not called.
    private void GetStarISGWInfoReq(Action cb)
    {
    }

    // BI step report: this version sends none.
    private void SendBIGuildWarStep(ConstInGameGuildWarStep step)
    {
    }
}
