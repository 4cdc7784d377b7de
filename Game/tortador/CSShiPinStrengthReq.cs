/*
 * Holds three optional fields of a protobuf-net message named CSShiPinStrengthReq: an int id and
 * the flags onekeystreng and use_diamond, tagged 1 to 3 in that order, with undeclared fields kept
 * in extensionObject.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSShiPinStrengthReq")]
    public class CSShiPinStrengthReq : global::ProtoBuf.IExtensible
    {
        private int _id;
        /// <summary>
        /// A negative id under TwosComplement is written as a ten-byte varint, while 0 may be
        /// skipped entirely and then reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private bool _onekeystreng;
        /// <summary>
        /// Bools travel as varints holding 0 or 1, so onekeystreng true encodes as 10 01; false is
        /// the default and may be absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"onekeystreng", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool onekeystreng
        {
            get { return _onekeystreng; }
            set { _onekeystreng = value; }
        }
        private bool _use_diamond;
        /// <summary>
        /// Tag 3 gives use_diamond the key byte 18; changing any tag number breaks decoding with
        /// peers using the old numbers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"use_diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool use_diamond
        {
            get { return _use_diamond; }
            set { _use_diamond = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
