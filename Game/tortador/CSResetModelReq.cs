/*
 * Carries one optional int, model, as field 1 of a protobuf-net message named CSResetModelReq;
 * undeclared fields read from the wire are kept in extensionObject.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResetModelReq")]
    public class CSResetModelReq : global::ProtoBuf.IExtensible
    {
        private int _model;
        /// <summary>
        /// As a varint, model 5 encodes as bytes 08 05; with IsRequired false, a model of 0 may be
        /// left off and reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"model", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int model
        {
            get { return _model; }
            set { _model = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
