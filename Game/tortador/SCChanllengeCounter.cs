/*
 * Protobuf message with a 64-bit rid (field 1) and a repeated list of ChanllengeCounter
 * sub-messages (field 2).
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChanllengeCounter")]
    public class SCChanllengeCounter : global::ProtoBuf.IExtensible
    {
        private long _rid;
        /// <summary>
        /// rid defaults to 0 when field 1 is missing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        /// <summary>
        /// Filled through the getter; deserializing into an already filled instance appends, so a
        /// reused instance needs its list cleared first.
        /// </summary>
        private readonly List<ChanllengeCounter> _counter = new List<ChanllengeCounter>();
        [global::ProtoBuf.ProtoMember(2, Name=@"counter", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ChanllengeCounter> counter
        {
            get { return _counter; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
