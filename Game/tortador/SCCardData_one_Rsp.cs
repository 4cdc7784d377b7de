/*
 * Protobuf message with two repeated sub-message lists, cards of CardInfo_one (field 1) and teams
 * of CardTeam_one (field 2), both filled through get-only properties.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCardData_one_Rsp")]
    public class SCCardData_one_Rsp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Neither list is ever null; a message without field 1 or 2 leaves the matching list
        /// empty, and merging into a used instance adds to what is already there.
        /// </summary>
        private readonly List<CardInfo_one> _cards = new List<CardInfo_one>();
        [global::ProtoBuf.ProtoMember(1, Name=@"cards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CardInfo_one> cards
        {
            get { return _cards; }
        }
        private readonly List<CardTeam_one> _teams = new List<CardTeam_one>();
        [global::ProtoBuf.ProtoMember(2, Name=@"teams", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CardTeam_one> teams
        {
            get { return _teams; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
