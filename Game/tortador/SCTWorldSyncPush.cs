/*
 * Protobuf-net push message pairing a nested TWorldMember at tag 1 with a nested TWorldStatus at
 * tag 2; either can be absent, and an absent one stays null.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTWorldSyncPush")]
    public class SCTWorldSyncPush : global::ProtoBuf.IExtensible
    {
        private TWorldMember _member;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"member", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TWorldMember member
        {
            get { return _member; }
            set { _member = value; }
        }
        /// <summary>
        /// Same TWorldStatus type as SCTWorldSync.world, but under tag 2 rather than tag 1.
        /// </summary>
        private TWorldStatus _world;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"world", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TWorldStatus world
        {
            get { return _world; }
            set { _world = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
