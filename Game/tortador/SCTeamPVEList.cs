/*
 * Holds a repeated list of TeamPVETeamAbsInfo entries as protobuf field 1.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTeamPVEList")]
    public class SCTeamPVEList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and get-only, so protobuf-net appends decoded entries into this same instance.
        /// The list is never null, and an empty list writes nothing and reads back empty.
        /// </summary>
        private readonly List<TeamPVETeamAbsInfo> _list = new List<TeamPVETeamAbsInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TeamPVETeamAbsInfo> list
        {
            get { return _list; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
