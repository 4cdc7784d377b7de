/*
 * Defines a protobuf-net record keyed by a FuWenShuXingID object and carrying thirteen integer
 * values, plus a list wrapper that carries a sequence of such records in one message. Integer
 * properties read and write the m_value of wrappers created with the record, so they never see a
 * null field. Only the key reference starts out null. Both types keep unknown fields through
 * IExtensible when a table is decoded and encoded again.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
	[Serializable, ProtoContract(Name="ResFuWenShuXing")]
	public class ResFuWenShuXing : IExtensible
	{
		/// <summary>
		/// The key is stored by reference: the getter returns the same object, so changes made
		/// through it show up in this record.
		/// </summary>
		private FuWenShuXingID _ID;
		/// <summary>
		/// conditiontype and conditionvalue are independent integers at tags 2 and 3, and nothing
		/// here checks one against the other.
		/// </summary>
		private EvalueInit _conditiontype = new EvalueInit();
		private EvalueInit _conditionvalue = new EvalueInit();
		private EvalueInit _maxHP = new EvalueInit();
		private EvalueInit _attack = new EvalueInit();
		private EvalueInit _defense = new EvalueInit();
		private EvalueInit _magicDefense = new EvalueInit();
		private EvalueInit _crit = new EvalueInit();
		private EvalueInit _hit = new EvalueInit();
		private EvalueInit _dodge = new EvalueInit();
		private EvalueInit _score = new EvalueInit();
		private EvalueInit _suitid = new EvalueInit();
		private EvalueInit _fuwenstate = new EvalueInit();
		private EvalueInit _quality = new EvalueInit();
		private IExtension extensionObject;
		
		/// <summary>
		/// DataFormat.Default on a class-typed member makes protobuf-net write the key as a nested,
		/// length-prefixed message under tag 1.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="ID", DataFormat = DataFormat.Default)]
		public FuWenShuXingID ID
		{
			get { return this._ID; }
			set { this._ID = value; }
		}

		[ProtoMember(2, IsRequired = true, Name="conditiontype", DataFormat = DataFormat.TwosComplement)]
		public int conditiontype
		{
			get { return _conditiontype.m_value; }
			set { _conditiontype.m_value = value; }
		}

		[ProtoMember(3, IsRequired = true, Name="conditionvalue", DataFormat = DataFormat.TwosComplement)]
		public int conditionvalue
		{
			get { return _conditionvalue.m_value; }
			set { _conditionvalue.m_value = value; }
		}

		[ProtoMember(4, IsRequired = true, Name="maxHP", DataFormat = DataFormat.TwosComplement)]
		public int maxHP
		{
			get { return _maxHP.m_value; }
			set { _maxHP.m_value = value; }
		}

		[ProtoMember(5, IsRequired = true, Name="attack", DataFormat = DataFormat.TwosComplement)]
		public int attack
		{
			get { return _attack.m_value; }
			set { _attack.m_value = value; }
		}

		[ProtoMember(6, IsRequired = true, Name="defense", DataFormat = DataFormat.TwosComplement)]
		public int defense
		{
			get { return _defense.m_value; }
			set { _defense.m_value = value; }
		}

		[ProtoMember(7, IsRequired = true, Name="magicDefense", DataFormat = DataFormat.TwosComplement)]
		public int magicDefense
		{
			get { return _magicDefense.m_value; }
			set { _magicDefense.m_value = value; }
		}

		[ProtoMember(8, IsRequired = true, Name="crit", DataFormat = DataFormat.TwosComplement)]
		public int crit
		{
			get { return _crit.m_value; }
			set { _crit.m_value = value; }
		}

		[ProtoMember(9, IsRequired = true, Name="hit", DataFormat = DataFormat.TwosComplement)]
		public int hit
		{
			get { return _hit.m_value; }
			set { _hit.m_value = value; }
		}
		
		[ProtoMember(10, IsRequired = true, Name="dodge", DataFormat = DataFormat.TwosComplement)]
		public int dodge
		{
			get { return _dodge.m_value; }
			set { _dodge.m_value = value; }
		}

		[ProtoMember(11, IsRequired = true, Name="score", DataFormat = DataFormat.TwosComplement)]
		public int score
		{
			get { return _score.m_value; }
			set { _score.m_value = value; }
		}

		/// <summary>
		/// Integer properties use TwosComplement, so each one is a varint on the wire. A small
		/// positive value takes one byte, and a value of 300 takes two.
		/// </summary>
		[ProtoMember(12, IsRequired = true, Name="suitid", DataFormat = DataFormat.TwosComplement)]
		public int suitid
		{
			get { return _suitid.m_value; }
			set { _suitid.m_value = value; }
		}

		[ProtoMember(13, IsRequired = true, Name="fuwenstate", DataFormat = DataFormat.TwosComplement)]
		public int fuwenstate
		{
			get { return _fuwenstate.m_value; }
			set { _fuwenstate.m_value = value; }
		}

		[ProtoMember(14, IsRequired = true, Name="quality", DataFormat = DataFormat.TwosComplement)]
		public int quality
		{
			get { return _quality.m_value; }
			set { _quality.m_value = value; }
		}
		/// <summary>
		/// The extension store is created lazily, and only when protobuf-net asks with
		/// createIfMissing set to true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="ResFuWenShuXingList")]
	public class ResFuWenShuXingList : IExtensible
	{
		/// <summary>
		/// protobuf-net appends each decoded record to this readonly list, which starts empty and
		/// is never replaced.
		/// </summary>
		private readonly List<ResFuWenShuXing> _list = new List<ResFuWenShuXing>();
		[ProtoMember(1, Name="list", DataFormat = DataFormat.Default)]
		public List<ResFuWenShuXing> list
		{
			get { return _list; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
