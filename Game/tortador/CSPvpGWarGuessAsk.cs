/*
 * Carries a list of GuessInfo entries as repeated sub-messages under field 1, one tag and length
 * prefix per entry, in list order.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPvpGWarGuessAsk")]
    public class CSPvpGWarGuessAsk : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The readonly list is created with the object, so info is never null; with no entries
        /// nothing is written and a reader sees an empty list.
        /// </summary>
        private readonly List<GuessInfo> _info = new List<GuessInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuessInfo> info
        {
            get { return _info; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
