/*
 * Protobuf-net message with a required id and num, each held in an EvalueInit wrapper.
 * ResAvatarStarUpItem nests a repeated list of these as its strongcost field, and the extension
 * object keeps fields this class does not declare.
 */
using System;
using ProtoBuf;
using UnityEngine;

namespace zenrelin
{
    [Serializable, ProtoContract(Name = @"ResAvatarStarUpCost")]
    public class ResAvatarStarUpCost : IExtensible
    {
        private EvalueInit _id = new EvalueInit();
        /// <summary>
        /// TwosComplement encodes as a plain varint, so a negative id takes ten bytes on the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }

        private EvalueInit _num = new EvalueInit();
        [ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        public int num
        {
            get { return _num.m_value; }
            set { _num.m_value = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
