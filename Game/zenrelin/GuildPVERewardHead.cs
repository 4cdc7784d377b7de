/*
 * Describes a three-part key of difficul, pattern and Rank that protobuf-net serializes and that
 * compares by value. Each int lives in the m_value of its own EvalueInit, so the properties only
 * forward to those wrappers. GetHashCode and both Equals overloads use the same three fields. Two
 * separately built heads with equal numbers therefore count as the same key in hashed collections.
 */
using System;
using ProtoBuf;

namespace zenrelin{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GuildPVERewardHead")]
	public class GuildPVERewardHead : global::ProtoBuf.IExtensible
	{
		private EvalueInit _difficul = new EvalueInit();
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"difficul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int difficul
		{
			get { return _difficul.m_value; }
			set { _difficul.m_value = value; }
		}
			private EvalueInit _pattern = new EvalueInit();
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"pattern", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int pattern
		{
			get { return _pattern.m_value; }
			set { _pattern.m_value = value; }
		}
			private EvalueInit _Rank = new EvalueInit();
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Rank
		{
			get { return _Rank.m_value; }
			set { _Rank.m_value = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        public GuildPVERewardHead(){}
        /// <summary>
        /// Assigns through the properties, so the values land in the EvalueInit wrappers just as
        /// they do during deserialization.
        /// </summary>
        public GuildPVERewardHead(int _difficul,int _pattern,int _Rank)
        {
            difficul = _difficul;
            pattern = _pattern;
            Rank = _Rank;
        }

        /// <summary>
        /// Packs the fields into decimal places: difficul 2, pattern 3, Rank 4 gives 2000 + 300 + 4
        /// = 2304.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return difficul * 1000 + pattern * 100 + Rank;    //重载HashCode
        }

        public bool Equals(GuildPVERewardHead obj){
            return obj.difficul == difficul && obj.pattern == pattern && obj.Rank == Rank;
        }

        /// <summary>
        /// Returns false for null or for any object that cannot be cast to GuildPVERewardHead;
        /// otherwise the typed overload compares all three fields.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            GuildPVERewardHead p = obj as GuildPVERewardHead;
            if (p == null)
                return false;	//引用类型不同――否
            return Equals(p);
        }
    }
}
