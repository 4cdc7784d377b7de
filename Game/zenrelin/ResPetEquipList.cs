/*
 * Protobuf-net container whose single repeated field holds ResPetEquip rows. The list is created
 * with the object, has no setter, and receives decoded rows in place.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
    [Serializable, ProtoContract(Name = @"ResPetEquipList")]
    public class ResPetEquipList : IExtensible
    {
        private readonly List<ResPetEquip> _list = new List<ResPetEquip>();
        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<ResPetEquip> list
        {
            get { return _list; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
