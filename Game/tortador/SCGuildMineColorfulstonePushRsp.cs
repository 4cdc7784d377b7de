/*
 * SCGuildMineColorfulstonePushRsp message with one optional int32, colorfulStone, at tag 1. The
 * same name sits at tag 2 in SCGuildMineDataRsp, so the two payloads are not interchangeable. A
 * missing value reads as 0.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGuildMineColorfulstonePushRsp")]
    public class SCGuildMineColorfulstonePushRsp : global::ProtoBuf.IExtensible
    {
        private int _colorfulStone;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"colorfulStone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int colorfulStone
        {
            get { return _colorfulStone; }
            set { _colorfulStone = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
