/*
 * Defines a two-part key of sort and state with value equality, a record that pairs such a key
 * with an integer openlevel, and a list wrapper for these records, all as protobuf-net contracts.
 * The key overrides Equals and GetHashCode, so two separately decoded keys with the same pair
 * compare equal and can look up records in a hash-based collection.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
	[Serializable, ProtoContract(Name="FuWenOpenID")]
	public class FuWenOpenID : IExtensible
	{
		private EvalueInit _sort = new EvalueInit();
		private EvalueInit _state = new EvalueInit();
		private IExtension extensionObject;

		/// <summary>
		/// Declaring the two-argument constructor removes the implicit parameterless one. This
		/// restores it so protobuf-net can create instances while deserializing.
		/// </summary>
		public FuWenOpenID()
		{
		}
		
		[ProtoMember(1, IsRequired = true, Name="sort", DataFormat = DataFormat.TwosComplement)]
		public int sort
		{
			get { return _sort.m_value; }
			set { _sort.m_value = value; }
		}

		[ProtoMember(2, IsRequired = true, Name="state", DataFormat = DataFormat.TwosComplement)]
		public int state
		{
			get { return _state.m_value; }
			set { _state.m_value = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		public FuWenOpenID(int _sort,int _state)
		{
			this.sort=_sort;
			this.state=_state;
		}
		public override int GetHashCode()
		{
			// For sort 3 and state 7 the hash is 3007. Equal pairs always give equal hashes, and
			// under default unchecked arithmetic a large sort wraps rather than throws.
			return this.sort*1000+this.state;
		}

		public bool Equals(FuWenOpenID obj)
		{
			// This overload dereferences obj without a null check, so its callers pass a non-null
			// key. The object overload filters out null first.
			return obj.sort==this.sort && obj.state==this.state;
		}

		public override bool Equals(System.Object obj)
		{
			if (obj == null)
				return false;
 
			FuWenOpenID personObj = obj as FuWenOpenID;
			if (personObj == null)
				return false;
			else
				return Equals(personObj);
		}
	};
	
	[Serializable, ProtoContract(Name="ResFuWenOpen")]
	public class ResFuWenOpen : IExtensible
	{
		/// <summary>
		/// ID has no initializer, so it stays null until it is set or deserialized, unlike the
		/// wrapped integer beside it.
		/// </summary>
		private FuWenOpenID _ID;
		private EvalueInit _openlevel = new EvalueInit();
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name="ID", DataFormat = DataFormat.Default)]
		public FuWenOpenID ID
		{
			get { return this._ID; }
			set { this._ID = value; }
		}

		[ProtoMember(2, IsRequired = true, Name="openlevel", DataFormat = DataFormat.TwosComplement)]
		public int openlevel
		{
			get { return _openlevel.m_value; }
			set { _openlevel.m_value = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="ResFuWenOpenList")]
	public class ResFuWenOpenList : IExtensible
	{
		private readonly List<ResFuWenOpen> _list = new List<ResFuWenOpen>();
		[ProtoMember(1, Name="list", DataFormat = DataFormat.Default)]
		public List<ResFuWenOpen> list
		{
			get { return _list; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
