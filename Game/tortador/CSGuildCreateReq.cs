/*
 * A protobuf-net contract with an integer cost on field 1 and a string name on field 2, plus
 * storage for unrecognised fields.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildCreateReq")]
    public class CSGuildCreateReq : global::ProtoBuf.IExtensible
    {
        private int _cost;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        private string _name;
        /// <summary>
        /// Under DataFormat.Default the string is length-prefixed UTF-8, so name "ab" writes 12 02
        /// 61 62. A null name is skipped and reads back as null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
