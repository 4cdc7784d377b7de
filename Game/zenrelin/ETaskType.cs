/*
 * Task kinds numbered 1 to 3 on the wire; protobuf-net maps each by its ProtoEnum Value.
 */
namespace zenrelin
{
    [global::ProtoBuf.ProtoContract(Name=@"ETaskType")]
    public enum ETaskType
    {
        [global::ProtoBuf.ProtoEnum(Name=@"ETLT_MAIN", Value=1)]
        ETLT_MAIN = 1,
        [global::ProtoBuf.ProtoEnum(Name=@"ETLT_NORMAL", Value=2)]
        ETLT_NORMAL = 2,
        [global::ProtoBuf.ProtoEnum(Name=@"ETLT_BET", Value=3)]
        ETLT_BET = 3
    }
}
