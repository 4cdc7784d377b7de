/*
 * Carries two ints, level and space_id, under protobuf fields 1 and 2, both plain varints.
 * CSPhalanxLevelUpReq uses the same field 1 for level, so a reader of that shorter message would
 * keep space_id only as an unknown field.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPhalanxSpaceUpReq")]
    public class CSPhalanxSpaceUpReq : global::ProtoBuf.IExtensible
    {
        private int _level;
        /// <summary>
        /// Neither field is checked here; a zero in either reads back the same as an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _space_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"space_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int space_id
        {
            get { return _space_id; }
            set { _space_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
