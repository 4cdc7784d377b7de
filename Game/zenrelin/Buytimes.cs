/*
 * Declares protobuf-net contracts for rows keyed by a two-part BuytimesID, plus a ResBuytimesList
 * wrapper whose repeated tag 1 collects Buytimes rows in wire order. BuytimesID overrides equality
 * and hashing on its sys and num pair. Two separately built IDs with the same pair therefore
 * compare equal and can stand in for each other as hash keys. Each Buytimes row holds one
 * BuytimesID and six integers, each integer kept in its own EvalueInit holder.
 */
namespace zenrelin
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuytimesID")]
	public partial class BuytimesID : global::ProtoBuf.IExtensible
	{
		public BuytimesID() {}
		
		private EvalueInit _sys = new EvalueInit();
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sys", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sys
		{
			get { return _sys.m_value;}
			set { _sys.m_value = value; }
		}
		private EvalueInit _num = new EvalueInit();
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int num
		{
			get { return _num.m_value;}
			set { _num.m_value = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		/// <summary>
		/// The first argument becomes sys and the second becomes num, so new BuytimesID(3, 2)
		/// yields sys 3 and num 2.
		/// </summary>
		public BuytimesID(int ID_,int key_)
		{
			sys = ID_;
			num = key_;
		}

		/// <summary>
		/// Folds the pair into one int, so sys 3 and num 2 give 3002. Distinct pairs can share a
		/// hash, such as (3, 2) and (2, 1002), and Equals still tells them apart. In an unchecked
		/// context, a sys beyond about 2147483 makes the product wrap. Because sys and num have
		/// setters, an ID must not be changed while it serves as a key in a hashed collection, or
		/// lookups will miss it.
		/// </summary>
		public override int GetHashCode()
		{
			return sys * 1000 + num;
		}
		/// <summary>
		/// Compares both parts field by field and expects a non-null argument. The object overload
		/// below screens out null and other types before calling this one.
		/// </summary>
		public bool Equals(BuytimesID obj)
		{
			return (obj.sys == sys) && (obj.num == num);
		}
		public override bool Equals(object obj)
		{
			if(obj == null)
				return false;
			BuytimesID bt = obj as BuytimesID;
			if(bt == null)
				return false;
			return Equals(bt);
		}
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Buytimes")]
	public partial class Buytimes : global::ProtoBuf.IExtensible
	{
		public Buytimes() {}
		
		/// <summary>
		/// Unlike the integer fields, the ID starts out null and stays null until it is assigned or
		/// read from tag 1. Code reading ID on a freshly constructed row should expect null.
		/// </summary>
		private BuytimesID _ID = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public BuytimesID ID
		{
			get { return _ID;}
			set { _ID = value; }
		}
		private EvalueInit _vipneed = new EvalueInit();
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"vipneed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int vipneed
		{
			get { return _vipneed.m_value;}
			set { _vipneed.m_value = value; }
		}
		private EvalueInit _cost = new EvalueInit();
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cost
		{
			get { return _cost.m_value;}
			set { _cost.m_value = value; }
		}
		private EvalueInit _coinid = new EvalueInit();
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"coinid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int coinid
		{
			get { return _coinid.m_value;}
			set { _coinid.m_value = value; }
		}
		/// <summary>
		/// coinid and coinnum, and outputid and outputnum below, are stored as separate required
		/// varints. Nothing here ties the members of each pair together, so each pair must be set
		/// as a unit by whoever fills the row.
		/// </summary>
		private EvalueInit _coinnum = new EvalueInit();
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"coinnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int coinnum
		{
			get { return _coinnum.m_value;}
			set { _coinnum.m_value = value; }
		}
		private EvalueInit _outputid = new EvalueInit();
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"outputid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int outputid
		{
			get { return _outputid.m_value;}
			set { _outputid.m_value = value; }
		}
		private EvalueInit _outputnum = new EvalueInit();
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"outputnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int outputnum
		{
			get { return _outputnum.m_value;}
			set { _outputnum.m_value = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResBuytimesList")]
	public partial class ResBuytimesList : global::ProtoBuf.IExtensible
	{
		public ResBuytimesList() {}
		
		/// <summary>
		/// Rows are appended to this one list in wire order on deserialization. Two rows with equal
		/// IDs both remain, since nothing here checks for duplicates.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Buytimes> _list = new global::System.Collections.Generic.List<Buytimes>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.RootHidden)]
		public global::System.Collections.Generic.List<Buytimes> list
		{
			get { return _list; }
		}
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
