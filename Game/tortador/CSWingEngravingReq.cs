/*
 * Encodes three integers, pos, index and destiny_id, as protobuf fields 1 to 3. Only field numbers
 * go on the wire, so renaming a property leaves the format intact, while renumbering breaks peers
 * that use the old numbers.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSWingEngravingReq")]
    public class CSWingEngravingReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1 under tag byte 0x08, so pos = 2 writes 08 02.
        /// </summary>
        private int _pos;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private int _index;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        /// <summary>
        /// Field 3 uses tag byte 0x18, which is (3 &lt;&lt; 3) | 0. A reader gets 0 here if the
        /// sender omitted the field.
        /// </summary>
        private int _destiny_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"destiny_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int destiny_id
        {
            get { return _destiny_id; }
            set { _destiny_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
