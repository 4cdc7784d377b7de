/*
 * Defines protobuf-net contracts for prize tables. They are a key of type and rank with value
 * equality, an item entry of three integers, a prize record holding a key, an integer mailID and
 * two item lists, and a list wrapper for prize records. The key overrides Equals and GetHashCode
 * over both integers, so independently decoded keys match. The record's lists are created with it
 * and filled by deserialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
	[Serializable, ProtoContract(Name="BattlePrizeID")]
	public class BattlePrizeID : IExtensible
	{
		private EvalueInit _type = new EvalueInit();
		private EvalueInit _rank = new EvalueInit();
		private IExtension extensionObject;

		/// <summary>
		/// This constructor is needed beside the two-argument one so protobuf-net has a
		/// parameterless way to build the key.
		/// </summary>
		public BattlePrizeID()
		{
		}
		
		[ProtoMember(1, IsRequired = true, Name="type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type.m_value; }
			set { _type.m_value = value; }
		}

		[ProtoMember(2, IsRequired = true, Name="rank", DataFormat = DataFormat.TwosComplement)]
		public int rank
		{
			get { return _rank.m_value; }
			set { _rank.m_value = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		public BattlePrizeID(int _type,int _rank)
		{
			this.type=_type;
			this.rank=_rank;
		}
		public override int GetHashCode()
		{
			// Type 2 with rank 15 hashes to 2015. The same pair always yields the same hash, as
			// Equals requires.
			return this.type*1000+this.rank;
		}

		public bool Equals(BattlePrizeID obj)
		{
			// This overload needs a non-null argument. The object overload below screens out null
			// and other types before calling it.
			return obj.type==this.type && obj.rank==this.rank;
		}

		public override bool Equals(System.Object obj)
		{
			if (obj == null)
				return false;
 
			BattlePrizeID personObj = obj as BattlePrizeID;
			if (personObj == null)
				return false;
			else
				return Equals(personObj);
		}
	};
	
	[Serializable, ProtoContract(Name="BattlePrizeItem")]
	public class BattlePrizeItem : IExtensible
	{
		private EvalueInit _id = new EvalueInit();
		private EvalueInit _num = new EvalueInit();
		private EvalueInit _efficient = new EvalueInit();
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name="id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id.m_value; }
			set { _id.m_value = value; }
		}

		[ProtoMember(2, IsRequired = true, Name="num", DataFormat = DataFormat.TwosComplement)]
		public int num
		{
			get { return _num.m_value; }
			set { _num.m_value = value; }
		}

		[ProtoMember(3, IsRequired = true, Name="efficient", DataFormat = DataFormat.TwosComplement)]
		public int efficient
		{
			get { return _efficient.m_value; }
			set { _efficient.m_value = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	};
	
	[Serializable, ProtoContract(Name="ResBattlePrize")]
	public class ResBattlePrize : IExtensible
	{
		/// <summary>
		/// Both lists are readonly and created here, so a record with no items has empty lists
		/// rather than null ones. protobuf-net appends to them while reading.
		/// </summary>
		private readonly List<BattlePrizeItem> _prizeitem = new List<BattlePrizeItem>();
		private BattlePrizeID _ID;
		private EvalueInit _mailID = new EvalueInit();
		/// <summary>
		/// The entries use the Item contract, while prizeitem holds BattlePrizeItem entries.
		/// </summary>
		private readonly List<Item> _guildprizeitem = new List<Item>();
		private IExtension extensionObject;
		
		/// <summary>
		/// Tags 1 and 2 are required but the list tags 3 and 4 are not, so an empty list is simply
		/// absent from the output.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="ID", DataFormat = DataFormat.Default)]
		public BattlePrizeID ID
		{
			get { return this._ID; }
			set { this._ID = value; }
		}

		[ProtoMember(2, IsRequired = true, Name="mailID", DataFormat = DataFormat.TwosComplement)]
		public int mailID
		{
			get { return _mailID.m_value; }
			set { _mailID.m_value = value; }
		}
		
		[ProtoMember(3, Name="prizeitem", DataFormat = DataFormat.Default)]
		public List<BattlePrizeItem> prizeitem
		{
			get { return _prizeitem; }
		}

		[ProtoMember(4, Name="guildprizeitem", DataFormat = DataFormat.Default)]
		public List<Item> guildprizeitem
		{
			get { return _guildprizeitem; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="ResBattlePrizeList")]
	public class ResBattlePrizeList : IExtensible
	{
		/// <summary>
		/// Decoding a prize table adds each ResBattlePrize to this list in the order the records
		/// appear in the data.
		/// </summary>
		private readonly List<ResBattlePrize> _list = new List<ResBattlePrize>();
		[ProtoMember(1, Name="list", DataFormat = DataFormat.Default)]
		public List<ResBattlePrize> list
		{
			get { return _list; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
