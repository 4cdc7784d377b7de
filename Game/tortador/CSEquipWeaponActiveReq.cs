/*
 * One-field message sending an int weapon_type on tag 1.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEquipWeaponActiveReq")]
    public class CSEquipWeaponActiveReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Sent as a varint. No range is checked, and after reading, a 0 cannot be told apart from
        /// an absent field.
        /// </summary>
        private int _weapon_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"weapon_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int weapon_type
        {
            get { return _weapon_type; }
            set { _weapon_type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
