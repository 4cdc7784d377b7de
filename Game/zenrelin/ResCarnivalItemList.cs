/*
 * Protobuf-net container holding ResCarnivalItem rows in one repeated field. The list exists from
 * construction, has no setter, and is filled in place during deserialisation.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
    [Serializable, ProtoContract(Name = @"ResCarnivalItemList")]
    public class ResCarnivalItemList : IExtensible
    {
        private readonly List<ResCarnivalItem> _list = new List<ResCarnivalItem>();
        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<ResCarnivalItem> list
        {
            get { return _list; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
