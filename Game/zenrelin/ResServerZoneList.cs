/*
 * Protobuf-net container with a single repeated field of ResServerZone rows. The file imports only
 * System.Collections.Generic, so every protobuf-net type is written with its full ProtoBuf
 * namespace. The list is allocated once and filled in place during deserialisation.
 */
using System.Collections.Generic;

namespace zenrelin
{
    [System.Serializable, ProtoBuf.ProtoContract(Name = @"ResServerZoneList")]
    public class ResServerZoneList : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        private readonly System.Collections.Generic.List<ResServerZone> _list = new System.Collections.Generic.List<ResServerZone>();
        [ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<ResServerZone> list
        {
            get { return _list; }
        }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
