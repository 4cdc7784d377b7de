/*
 * Protobuf-net container holding ResTigerVsDragonItem rows in its single repeated field. The list
 * is created with the object and exposes no setter, and protobuf-net appends decoded rows to it in
 * wire order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
    [Serializable, ProtoContract(Name = @"ResTigerVsDragonItemList")]
    public class ResTigerVsDragonItemList : IExtensible
    {
        private readonly List<ResTigerVsDragonItem> _list = new List<ResTigerVsDragonItem>();
        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<ResTigerVsDragonItem> list
        {
            get { return _list; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
