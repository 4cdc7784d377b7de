/*
 * Protobuf-net response with two repeated message lists: SnatchPlayer entries under tag 1 and
 * RandomSeed entries under tag 2. Both lists exist from construction, are never null, and are
 * appended to during deserialization.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCSnatchSearchRsp")]
    public class SCSnatchSearchRsp : global::ProtoBuf.IExtensible
    {
        private readonly List<SnatchPlayer> _players = new List<SnatchPlayer>();
        [global::ProtoBuf.ProtoMember(1, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SnatchPlayer> players
        {
            get { return _players; }
        }
        /// <summary>
        /// An empty list sends nothing, so a reader cannot tell an empty list from a missing field.
        /// </summary>
        private readonly List<RandomSeed> _robotors = new List<RandomSeed>();
        [global::ProtoBuf.ProtoMember(2, Name=@"robotors", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<RandomSeed> robotors
        {
            get { return _robotors; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
