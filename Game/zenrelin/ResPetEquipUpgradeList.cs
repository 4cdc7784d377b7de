/*
 * Protobuf-net container with one repeated field of ResPetEquipUpgrade rows. The list is allocated
 * with the object, has no setter, and is populated in place as rows are decoded.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
    [Serializable, ProtoContract(Name = @"ResPetEquipUpgradeList")]
    public class ResPetEquipUpgradeList : IExtensible
    {
        private readonly List<ResPetEquipUpgrade> _list = new List<ResPetEquipUpgrade>();
        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<ResPetEquipUpgrade> list
        {
            get { return _list; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
