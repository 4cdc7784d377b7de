/*
 * Describes a protobuf-net record that mixes three strings with eleven wrapped integers, and a
 * list wrapper that carries a sequence of these records in one message. Integer properties go
 * through the m_value of wrappers allocated at construction, while the strings are stored directly
 * in plain fields. Both types keep unknown fields through IExtensible, so re-serializing a decoded
 * table does not drop them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
	[Serializable, ProtoContract(Name="ResFuWenNumBuff")]
	public class ResFuWenNumBuff : IExtensible
	{
		private EvalueInit _ID = new EvalueInit();
		/// <summary>
		/// The strings have no initializer, so they stay null until they are assigned or read from
		/// data, unlike the wrapped integers around them.
		/// </summary>
		private string _name;
		private string _describe;
		private EvalueInit _maxHP = new EvalueInit();
		private EvalueInit _attack = new EvalueInit();
		private EvalueInit _defense = new EvalueInit();
		private EvalueInit _magicDefense = new EvalueInit();
		private EvalueInit _crit = new EvalueInit();
		private EvalueInit _hit = new EvalueInit();
		private EvalueInit _dodge = new EvalueInit();
		private EvalueInit _score = new EvalueInit();
		private EvalueInit _condition = new EvalueInit();
		private string _fxName;
		private EvalueInit _number = new EvalueInit();
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired = true, Name="ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }
			set { _ID.m_value = value; }
		}

		/// <summary>
		/// DataFormat.Default encodes the string as length-prefixed UTF-8 bytes under its tag.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name="name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		[ProtoMember(3, IsRequired = true, Name="describe", DataFormat = DataFormat.Default)]
		public string describe
		{
			get { return _describe; }
			set { _describe = value; }
		}

		/// <summary>
		/// These stats are integers sent as varints, unlike the float stats of the level table. A
		/// negative value takes ten bytes in this two's-complement varint form.
		/// </summary>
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

		[ProtoMember(12, IsRequired = true, Name="condition", DataFormat = DataFormat.TwosComplement)]
		public int condition
		{
			get { return _condition.m_value; }
			set { _condition.m_value = value; }
		}

		/// <summary>
		/// fxName takes tag 13 between two integer members. The wire format depends on the tag
		/// numbers, not on the order of the fields.
		/// </summary>
		[ProtoMember(13, IsRequired = true, Name="fxName", DataFormat = DataFormat.Default)]
		public string fxName
		{
			get { return _fxName; }
			set { _fxName = value; }
		}
		
		[ProtoMember(14, IsRequired = true, Name="number", DataFormat = DataFormat.TwosComplement)]
		public int number
		{
			get { return _number.m_value; }
			set { _number.m_value = value; }
		}
		/// <summary>
		/// Returns the extension store and creates it only when createIfMissing is true, so records
		/// without unknown fields allocate nothing extra.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="ResFuWenNumBuffList")]
	public class ResFuWenNumBuffList : IExtensible
	{
		/// <summary>
		/// The list is readonly and getter-only. Deserialization adds records to this same list,
		/// and callers can change its contents but cannot replace it.
		/// </summary>
		private readonly List<ResFuWenNumBuff> _list = new List<ResFuWenNumBuff>();
		[ProtoMember(1, Name="list", DataFormat = DataFormat.Default)]
		public List<ResFuWenNumBuff> list
		{
			get { return _list; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
