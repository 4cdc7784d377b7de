/*
 * Message with one int, opponent_source, on tag 1.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEquipWeaponSwapReq")]
    public class CSEquipWeaponSwapReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Plain varint: negative values take ten bytes, and after reading, a 0 cannot be told
        /// apart from an unsent field.
        /// </summary>
        private int _opponent_source;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"opponent_source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int opponent_source
        {
            get { return _opponent_source; }
            set { _opponent_source = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
