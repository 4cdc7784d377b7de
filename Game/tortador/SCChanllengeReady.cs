/*
 * Protobuf message with one bool, can_fight, as field 1.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChanllengeReady")]
    public class SCChanllengeReady : global::ProtoBuf.IExtensible
    {
        private bool _can_fight;
        /// <summary>
        /// Sent as a varint 0 or 1; when field 1 is absent the value stays false, so false and
        /// missing cannot be told apart.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"can_fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public bool can_fight
        {
            get { return _can_fight; }
            set { _can_fight = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
