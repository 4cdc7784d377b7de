/*
 * Protobuf enum with one member, success, carried on the wire as 0.
 */
namespace tortador
{
    [global::ProtoBuf.ProtoContract(Name=@"SelfRspCmd")]
    public enum SelfRspCmd
    {
        [global::ProtoBuf.ProtoEnum(Name=@"success", Value=0)]
        success = 0
    }
}
