/*
 * Protobuf-net wrapper whose only field is a repeated list of ResAvatarStarUpItem rows under tag
 * 1. The list is built empty with the object and is filled in place during deserialisation, since
 * the property has no setter.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
    [Serializable, ProtoContract(Name = @"ResAvatarStarUpList")]
    public class ResAvatarStarUpList : IExtensible
    {
        private readonly List<ResAvatarStarUpItem> _list = new List<ResAvatarStarUpItem>();
        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<ResAvatarStarUpItem> list
        {
            get { return _list; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
