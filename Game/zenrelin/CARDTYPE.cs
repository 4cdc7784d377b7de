/*
 * Lists five card kinds as a protobuf enum with wire values 1 to 5. No member has the value 0, so
 * default(CARDTYPE) is not a named member and needs care when a field is unset.
 */
namespace zenrelin
{
    [global::ProtoBuf.ProtoContract(Name=@"CARDTYPE")]
    public enum CARDTYPE
    {
        [global::ProtoBuf.ProtoEnum(Name=@"CARDTYPE_QUAN", Value=1)]
        CARDTYPE_QUAN = 1,
        [global::ProtoBuf.ProtoEnum(Name=@"CARDTYPE_GONG", Value=2)]
        CARDTYPE_GONG = 2,
        [global::ProtoBuf.ProtoEnum(Name=@"CARDTYPE_FU", Value=3)]
        CARDTYPE_FU = 3,
        [global::ProtoBuf.ProtoEnum(Name=@"CARDTYPE_JING", Value=4)]
        CARDTYPE_JING = 4,
        [global::ProtoBuf.ProtoEnum(Name=@"CARDTYPE_LIAO", Value=5)]
        CARDTYPE_LIAO = 5
    }
}
