/*
 * Protobuf-net message pairing an id with a num, both required integers kept in EvalueInit
 * wrappers behind properties. Its tags and formats match CardSoulAdvancedItem field for field, so
 * equal values encode to the same bytes. Wire fields the class does not declare are kept in the
 * extension object for re-serialisation.
 */
using ProtoBuf;
using UnityEngine;

namespace zenrelin
{
    [System.Serializable, ProtoBuf.ProtoContract(Name = @"CardSoulTurnItem")]
    public class CardSoulTurnItem : ProtoBuf.IExtensible
    {
        private EvalueInit _id = new EvalueInit();
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id.m_value; }
            set { _id.m_value = value; }
        }

        private EvalueInit _num = new EvalueInit();
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        public int num
        {
            get { return _num.m_value; }
            set { _num.m_value = value; }
        }

        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
