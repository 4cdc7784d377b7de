/*
 * Carries one SCActivityViewEnterNotify for myTeam on protobuf-net tag 1 and a repeated list of
 * the same type on tag 2. Unknown fields are kept in the extension object. The using directive
 * lets the list type be written without the global prefix.
 */
using System.Collections.Generic;
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCActivityViewEnter")]
    public class SCActivityViewEnter : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null unless assigned or read from tag 1. It is kept separate from list, and nothing here
        /// puts it into or keeps it out of that list.
        /// </summary>
        private SCActivityViewEnterNotify _myTeam;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"myTeam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SCActivityViewEnterNotify myTeam
        {
            get { return _myTeam; }
            set { _myTeam = value; }
        }
        private readonly List<SCActivityViewEnterNotify> _list = new List<SCActivityViewEnterNotify>();
        [global::ProtoBuf.ProtoMember(2, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SCActivityViewEnterNotify> list
        {
            get { return _list; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
