// Stand-in for the game's server (not the real server): purchases stay unpaid, no diamonds are granted.
using tortador;

public static partial class Replies
{
    partial class Session
    {
        // No order is made: recharge is not paid (no CS_LOGIC_CMD_DIAMOND_NOTIFY ever follows); the
        // errno is the order error the client's SendMsgDiamonOrder names.
        void CS_LOGIC_CMD_DIAMOND_ORDER(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.head.errno = CS_ERRNO.ERRNO_PAY_ORDER_ERROR;
        }

        // The GM "buy_diamond" is refused; other GM commands change nothing.
        void CS_LOGIC_CMD_GM_EXECUTE(Role role, CSPackageBody body, SCPackage rsp)
        {
            if (body.gmExecute != null && body.gmExecute.cmd == "buy_diamond")
            {
                rsp.head.errno = CS_ERRNO.COMMON_ERROR;
            }
        }
    }
}
