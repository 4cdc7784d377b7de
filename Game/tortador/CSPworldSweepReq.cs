/*
 * Bundles a mapID with two ints, sweepTimes and diamondTimes, under protobuf fields 1 to 3, all
 * plain varints that read back as 0 when absent.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPworldSweepReq")]
    public class CSPworldSweepReq : global::ProtoBuf.IExtensible
    {
        private int _mapID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mapID
        {
            get { return _mapID; }
            set { _mapID = value; }
        }
        private int _sweepTimes;
        /// <summary>
        /// The two ints are independent fields; nothing here checks that either is positive or
        /// relates one to the other, and a negative value costs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sweepTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sweepTimes
        {
            get { return _sweepTimes; }
            set { _sweepTimes = value; }
        }
        private int _diamondTimes;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"diamondTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int diamondTimes
        {
            get { return _diamondTimes; }
            set { _diamondTimes = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
