/*
 * Defines equipment suit buff records as protobuf-net messages: a list message holds
 * ResEquipSuitBuff entries, and each entry nests a ResEquipSuitBuffID made of quality and star.
 * Only the ID type overrides equality and hashing, comparing by value, so two ID instances built
 * from the same pair match in hash-based lookups. Integer fields keep their data in the m_value of
 * an EvalueInit created with each object. Every message keeps fields it does not recognise in its
 * extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
	[global::System.Serializable,ProtoBuf.ProtoContract(Name=@"ResEquipSuitBuffID")]
	public class ResEquipSuitBuffID : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// Explicit empty constructor: declaring the two-argument constructor removes the implicit
		/// one, and protobuf-net needs a parameterless constructor to create instances while
		/// deserializing.
		/// </summary>
		public ResEquipSuitBuffID()
		{
		}

		private EvalueInit _quality = new EvalueInit();
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int quality
		{
			get { return _quality.m_value; }
			set { _quality.m_value = value; }
		}

		private EvalueInit _star = new EvalueInit();
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int star
		{
			get { return _star.m_value; }
			set { _star.m_value = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        public ResEquipSuitBuffID(int qua_, int star_)
        {
            quality = qua_;
            star = star_;
        }

        /// <summary>
        /// Packs the pair as quality * 1000 + star; for example, quality 3 and star 5 give 3005.
        /// Pairs only stay distinct while star is between 0 and 999: quality 1 with star 1000 and
        /// quality 2 with star 0 both give 2000, and Equals still tells them apart. Changing
        /// quality or star while an instance is used as a hash key changes its hash.
        /// </summary>
        public override int GetHashCode()
        {
            return quality * 1000 + star;
        }

        public bool Equals(ResEquipSuitBuffID obj)
        {
            return ((obj.quality == quality) && (obj.star == star));
        }

        /// <summary>
        /// Returns false for null or for any object that is not a ResEquipSuitBuffID; otherwise it
        /// defers to the typed overload, which compares quality and star.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            ResEquipSuitBuffID objAsID = obj as ResEquipSuitBuffID;
            if (objAsID == null)
                return false;
            else
                return Equals(objAsID);
        }
	}
	
	
	[global::System.Serializable,ProtoBuf.ProtoContract(Name=@"ResEquipSuitBuff")]
	public class ResEquipSuitBuff : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;

		private ResEquipSuitBuffID _ID;
		/// <summary>
		/// Reference to a nested ID message; it is null until assigned or read from data.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ResEquipSuitBuffID ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private EvalueInit _number = new EvalueInit();
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int number
		{
			get { return _number.m_value; }
			set { _number.m_value = value; }
		}

		private EvalueInit _addbuff = new EvalueInit();
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"addbuff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int addbuff
		{
			get { return _addbuff.m_value; }
			set { _addbuff.m_value = value; }
		}

		private string _describe;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string describe
		{
			get { return _describe; }
			set { _describe = value; }
		}

        private string _describeRemark;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"describeRemark", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string describeRemark
        {
            get { return _describeRemark; }
            set { _describeRemark = value; }
        }

		private EvalueInit _score = new EvalueInit();
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int score
		{
			get { return _score.m_value; }
			set { _score.m_value = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable,ProtoBuf.ProtoContract(Name=@"ResEquipSuitBuffList")]
	public class ResEquipSuitBuffList : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Repeated tag 1; decoded entries are added to this readonly list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ResEquipSuitBuff> _list = new global::System.Collections.Generic.List<ResEquipSuitBuff>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResEquipSuitBuff> list
		{
			get { return _list; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
