/*
 * Declares a protobuf-net enum whose two members are written as their integer values 1 and 2; 0
 * has no named member.
 */
namespace tortador
{
    [global::ProtoBuf.ProtoContract(Name=@"WatchWinEnum")]
    public enum WatchWinEnum
    {
        [global::ProtoBuf.ProtoEnum(Name=@"watch_win_rtpvp", Value=1)]
        watch_win_rtpvp = 1,
        [global::ProtoBuf.ProtoEnum(Name=@"watch_win_rtpvp_1v1", Value=2)]
        watch_win_rtpvp_1v1 = 2
    }
}
