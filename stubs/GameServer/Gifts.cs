// Stand-in for the game's server (not the real server): the activation code. The stand-in knows no code,
// so each one is refused as unknown.
using tortador;

public static partial class Replies
{
    partial class Session
    {
        void CS_LOGIC_CMD_CHANGE_CODE(Role role, CSPackageBody body, SCPackage rsp)
        {
            rsp.head.errno = CS_ERRNO.ERROR_GIFT_BAG_CODE_NOT_EXIST;
        }
    }
}
