/*
 * Defines two protobuf-net contracts: a record of integer and float values keyed by an ID, and a
 * list wrapper that carries many such records in one message. Each record property reads and
 * writes the m_value of a wrapper object created when the record is built, so a property never
 * touches a null field. protobuf-net serializes through the properties. Both types implement
 * IExtensible, so fields with unknown tags survive a read and a rewrite.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
	[Serializable, ProtoContract(Name="ResFuWenLevel")]
	public class ResFuWenLevel : IExtensible
	{
		/// <summary>
		/// Every wrapper is allocated at construction, and protobuf-net then fills them through the
		/// property setters during deserialization.
		/// </summary>
		private EvalueInit _ID = new EvalueInit();
		private EvalueInit _cost = new EvalueInit();
		private EvalueInit _exp = new EvalueInit();
		private EvalueFloat _maxHP = new EvalueFloat();
		private EvalueFloat _attack = new EvalueFloat();
		private EvalueFloat _defense = new EvalueFloat();
		private EvalueFloat _magicDefense = new EvalueFloat();
		private EvalueFloat _crit = new EvalueFloat();
		private EvalueFloat _hit = new EvalueFloat();
		private EvalueFloat _dodge = new EvalueFloat();
		private EvalueFloat _score = new EvalueFloat();
		private EvalueInit _level = new EvalueInit();
		private IExtension extensionObject;
		
		/// <summary>
		/// Tag numbers form the wire contract, and renumbering a member breaks data written with
		/// the old numbers. IsRequired makes protobuf-net write the value even when it is zero, and
		/// TwosComplement encodes the int as a plain varint.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}

		[ProtoMember(2, IsRequired = true, Name="cost", DataFormat = DataFormat.TwosComplement)]
		public int cost
		{
			get { return _cost.m_value; }
			set { _cost.m_value = value; }
		}

		[ProtoMember(3, IsRequired = true, Name="exp", DataFormat = DataFormat.TwosComplement)]
		public int exp
		{
			get { return _exp.m_value; }
			set { _exp.m_value = value; }
		}

		/// <summary>
		/// FixedSize stores each float as four bytes, matching the protobuf float type.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name="maxHP", DataFormat = DataFormat.FixedSize)]
		public float maxHP
		{
			get { return _maxHP.m_value; }
			set { _maxHP.m_value = value; }
		}
		
		[ProtoMember(5, IsRequired = true, Name="attack", DataFormat = DataFormat.FixedSize)]
		public float attack
		{
			get { return _attack.m_value; }
			set { _attack.m_value = value; }
		}

		[ProtoMember(6, IsRequired = true, Name="defense", DataFormat = DataFormat.FixedSize)]
		public float defense
		{
			get { return _defense.m_value; }
			set { _defense.m_value = value; }
		}

		[ProtoMember(7, IsRequired = true, Name="magicDefense", DataFormat = DataFormat.FixedSize)]
		public float magicDefense
		{
			get { return _magicDefense.m_value; }
			set { _magicDefense.m_value = value; }
		}

		[ProtoMember(8, IsRequired = true, Name="crit", DataFormat = DataFormat.FixedSize)]
		public float crit
		{
			get { return _crit.m_value; }
			set { _crit.m_value = value; }
		}

		[ProtoMember(9, IsRequired = true, Name="hit", DataFormat = DataFormat.FixedSize)]
		public float hit
		{
			get { return _hit.m_value; }
			set { _hit.m_value = value; }
		}

		[ProtoMember(10, IsRequired = true, Name="dodge", DataFormat = DataFormat.FixedSize)]
		public float dodge
		{
			get { return _dodge.m_value; }
			set { _dodge.m_value = value; }
		}

		[ProtoMember(11, IsRequired = true, Name="score", DataFormat = DataFormat.FixedSize)]
		public float score
		{
			get { return _score.m_value; }
			set { _score.m_value = value; }
		}
		
		[ProtoMember(12, IsRequired = true, Name="level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level.m_value; }
			set { _level.m_value = value; }
		}
		/// <summary>
		/// Keeps fields whose tags this class does not declare, so they are written back unchanged.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="ResFuWenLevelList")]
	public class ResFuWenLevelList : IExtensible
	{
		/// <summary>
		/// The list is readonly and has no setter, so protobuf-net appends decoded records to this
		/// same instance. An empty list writes nothing for tag 1.
		/// </summary>
		private readonly List<ResFuWenLevel> _list = new List<ResFuWenLevel>();
		[ProtoMember(1, Name="list", DataFormat = DataFormat.Default)]
		public List<ResFuWenLevel> list
		{
			get { return _list; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
