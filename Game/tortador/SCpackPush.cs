/*
 * Pairs an int cmd under tag 1 with one getPackInfo under tag 2; nothing in the class checks cmd
 * against pack, so any meaning of cmd values lies with the code handling the push.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCpackPush")]
    public class SCpackPush : global::ProtoBuf.IExtensible
    {
        private int _cmd;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }
        /// <summary>
        /// pack is null until set or decoded, and remains null when tag 2 is absent.
        /// </summary>
        private getPackInfo _pack;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pack", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public getPackInfo pack
        {
            get { return _pack; }
            set { _pack = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
