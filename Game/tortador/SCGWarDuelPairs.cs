/*
 * Declares a protobuf-net contract with a single repeated field, tag 1, of GWarDuelTurnPair
 * messages.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGWarDuelPairs")]
    public class SCGWarDuelPairs : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each entry is decoded as a nested message and appended here; the readonly field means
        /// callers change the list's contents rather than replace it.
        /// </summary>
        private readonly List<GWarDuelTurnPair> _turns = new List<GWarDuelTurnPair>();
        [global::ProtoBuf.ProtoMember(1, Name=@"turns", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GWarDuelTurnPair> turns
        {
            get { return _turns; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
