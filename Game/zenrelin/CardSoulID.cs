/*
 * Protobuf-net message that identifies a card soul by card, grade and type, each stored in an
 * EvalueInit wrapper. Equality compares all three values and the hash folds them into one integer,
 * so instances can act as keys in hashed collections.
 */
using ProtoBuf;
using UnityEngine;

namespace zenrelin
{
    [System.Serializable, ProtoBuf.ProtoContract(Name = @"CardSoulID")]
    public class CardSoulID : ProtoBuf.IExtensible
    {
        private EvalueInit _card = new EvalueInit();

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"card", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int card
        {
            get { return _card.m_value; }
            set { _card.m_value = value; }
        }

        private EvalueInit _grade = new EvalueInit();

        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"grade", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int grade
        {
            get { return _grade.m_value; }
            set { _grade.m_value = value; }
        }

        private EvalueInit _type = new EvalueInit();

        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type.m_value; }
            set { _type.m_value = value; }
        }

        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        public CardSoulID()
        {
        }

        /// <summary>
        /// Parameters arrive as id, type, grade, while the wire order is card, grade, type, so
        /// callers must pass type before grade.
        /// </summary>
        public CardSoulID(int id, int Soultype, int Soulgrade)
        {
            card = id;
            grade = Soulgrade;
            type = Soultype;
        }

        public override int GetHashCode()
        {
            // Example: card 5, grade 2, type 3 gives 5000 + 200 + 3 = 5203. The three parts stay
            // apart only for grade 0–9 and type 0–99. Outside that range, different IDs can share
            // a hash, and Equals still tells them apart.
            return 1000 * card + 100 * grade + type;
        }

        /// <summary>
        ///     判断碎片是否唯一
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Equals(CardSoulID obj)
        {
            return obj.card == card && obj.grade == grade && obj.type == type;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var p = obj as CardSoulID;
            if (p == null)
                return false;
            return Equals(p);
        }
    }
}
