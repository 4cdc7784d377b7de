/*
 * A protobuf-net message with three integers, id, module and step, on fields 1 to 3. Unknown
 * fields are kept in extensionObject.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuideRewardReq")]
    public class CSGuideRewardReq : global::ProtoBuf.IExtensible
    {
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _module;
        /// <summary>
        /// Field 2 has tag byte 10. With id 0, module 2 and step 5, the payload is just 10 02 18
        /// 05, because the zero id is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"module", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int module
        {
            get { return _module; }
            set { _module = value; }
        }
        private int _step;
        /// <summary>
        /// Reader and writer must agree on these field numbers, because the Name values do not
        /// travel on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int step
        {
            get { return _step; }
            set { _step = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
