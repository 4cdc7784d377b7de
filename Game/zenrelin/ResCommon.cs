/*
 * Declares protobuf-net contracts for game resource tables. Five wrapper classes each hold one
 * repeated field of records, and ResItemsList and ResValueDropList do the same for the item and
 * drop records defined here. ResItem is an item record with dozens of numeric stats, and the drop
 * classes hold weighted entries and rate-based entries. Numeric values are not kept in plain
 * fields but in EvalueInit or EvalueFloat holders, and each property reads and writes the holder's
 * m_value. Integer lists keep a raw list that is filled through the getter, plus an EvalueListInt
 * that the getter builds from it once the list has items. Every class also keeps an IExtension so
 * fields the contract does not declare can be carried along.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{

    /// <summary>
    /// Wrapper whose only content is field 1, a repeated field of ResSkillDisplay records, so a
    /// whole table of them is serialized as one instance of this class.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ResSkillDisplayList")]
	public class ResSkillDisplayList : IExtensible
	{
		/// <summary>
		/// Filled by protobuf-net through GetExtensionObject with any fields read that have no
		/// matching ProtoMember, so that serializing the object again writes them back out.
		/// </summary>
		private IExtension extensionObject;
		
		/// <summary>
		/// Readonly and created up front because the list property has no setter: protobuf-net gets
		/// the list from the getter and adds decoded items to it, so this field must never be null.
		/// </summary>
		private readonly List<ResSkillDisplay> _list = new List<ResSkillDisplay>();
		public ResSkillDisplayList(){}
		/// <summary>
		/// Tag 1 is the wire identity of the list, and data written with this number can only be
		/// read while it stays 1.
		/// </summary>
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<ResSkillDisplay> list
		{
			get { return _list; }
		}

		/// <summary>
		/// Explicit implementation called by protobuf-net. With createIfMissing false it hands back
		/// whatever extensionObject holds, and with true it allocates the store into
		/// extensionObject on demand.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
    /// <summary>
    /// Same shape as ResSkillDisplayList, holding ResDamage records under tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ResDamageList")]
	public class ResDamageList : IExtensible
	{
		private IExtension extensionObject;
		
		private readonly List<ResDamage> _list = new List<ResDamage>();
		public ResDamageList(){}
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<ResDamage> list
		{
			get { return _list; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
    /// <summary>
    /// Same shape as the other list wrappers, for ResPlayer records.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ResPlayerList")]
	public class ResPlayerList : IExtensible
	{
		private IExtension extensionObject;
		
		private readonly List<ResPlayer> _list = new List<ResPlayer>();
		public ResPlayerList(){}
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<ResPlayer> list
		{
			get { return _list; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
    /// <summary>
    /// Same shape as the other list wrappers, for ResLevelCorrect records.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ResLevelCorrectList")]
	public class ResLevelCorrectList : IExtensible
	{
		private IExtension extensionObject;
		
		private readonly List<ResLevelCorrect> _list = new List<ResLevelCorrect>();
		public ResLevelCorrectList(){}
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<ResLevelCorrect> list
		{
			get { return _list; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
    /// <summary>
    /// Same shape as the other list wrappers, for ResText records.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ResTextList")]
	public class ResTextList : IExtensible
	{
		private IExtension extensionObject;
		
		private readonly List<ResText> _list = new List<ResText>();
		public ResTextList(){}
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<ResText> list
		{
			get { return _list; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
    [Serializable, ProtoContract(Name=@"ResItem")]
	public partial class ResItem : IExtensible
	{
		/// <summary>
		/// The six string members are plain fields, unlike the numeric ones, and they keep their
		/// default null until decoded data or a setter supplies a value.
		/// </summary>
		private string _name;
		private string _describe;
		private string _icon;
		private string _icon1;
		private string _information;
		private string _esdescrib;
		private IExtension extensionObject;
		
		/// <summary>
		/// Each numeric member lives in its own holder created at construction, so every getter and
		/// setter can reach m_value from the first call; a null holder here would make the matching
		/// property throw.
		/// </summary>
		private EvalueInit _ID = new EvalueInit();
		private EvalueInit _value = new EvalueInit();
		/// <summary>
		/// _CopyId is the list written through the CopyId getter, while _CopyIdEvalue starts out
		/// empty and is rebuilt from _CopyId by that getter. The attr, buff, rateDis and
		/// discountWeight fields below pair up the same way.
		/// </summary>
		private readonly List<int> _CopyId = new List<int>();
		private EvalueListInt _CopyIdEvalue = new EvalueListInt();
		private EvalueInit _beginCost = new EvalueInit();
		private EvalueInit _type = new EvalueInit();
		private readonly List<int> _attr = new List<int>();
		private EvalueListInt _attrEvalue = new EvalueListInt();
		private EvalueInit _price = new EvalueInit();
		private EvalueInit _maxHP = new EvalueInit();
		private EvalueInit _attack = new EvalueInit();
		private EvalueInit _defense = new EvalueInit();
		private EvalueInit _magicDefense = new EvalueInit();
		private EvalueInit _hit = new EvalueInit();
		private EvalueInit _dodge = new EvalueInit();
		private EvalueInit _crit = new EvalueInit();
		private EvalueInit _angerMul = new EvalueInit();
		private EvalueInit _maxHPMul = new EvalueInit();
		private EvalueInit _atkMul = new EvalueInit();
		private EvalueInit _magicMul = new EvalueInit();
		private EvalueInit _defMul = new EvalueInit();
		private EvalueInit _magicDefMul = new EvalueInit();
		private EvalueInit _hitMul = new EvalueInit();
		private EvalueInit _dodgeMul = new EvalueInit();
		private EvalueInit _critMul = new EvalueInit();
		private EvalueInit _parry = new EvalueInit();
		private EvalueInit _parryMul = new EvalueInit();
		private EvalueInit _equiplevel = new EvalueInit();
		private EvalueInit _quality = new EvalueInit();
		private EvalueInit _score = new EvalueInit();
		private EvalueInit _salecoin = new EvalueInit();
		private EvalueInit _color = new EvalueInit();
		private EvalueInit _gemlevel = new EvalueInit();
		private EvalueInit _discount = new EvalueInit();
		private EvalueInit _pos = new EvalueInit();
		private EvalueInit _set = new EvalueInit();
		private EvalueInit _star = new EvalueInit();
		private EvalueInit _getequip = new EvalueInit();
		/// <summary>
		/// The AwakeCost and string lists have no EvalueListInt partner, and their properties hand
		/// out these raw lists directly.
		/// </summary>
		private readonly List<AwakeCost> _equip = new List<AwakeCost>();
		private readonly List<int> _buff = new List<int>();
		private EvalueListInt _buffEvalue = new EvalueListInt();
		private readonly List<string> _model = new List<string>();
		/// <summary>
		/// costc is the only float stat and uses an EvalueFloat holder instead of EvalueInit.
		/// </summary>
		private EvalueFloat _costc = new EvalueFloat();
		private EvalueInit _exp = new EvalueInit();
		private EvalueInit _damtype = new EvalueInit();
		private EvalueInit _femaleModelScale = new EvalueInit();
		private EvalueInit _extrascore = new EvalueInit();
		private EvalueInit _deequipid = new EvalueInit();
		private EvalueInit _deequipnum = new EvalueInit();
		private readonly List<int> _rateDis = new List<int>();
		private EvalueListInt _rateDisEvalue = new EvalueListInt();
		private readonly List<int> _discountWeight = new List<int>();
		private EvalueListInt _discountWeightEvalue = new EvalueListInt();
		private EvalueInit _sysinfo = new EvalueInit();
		private EvalueInit _iconColor = new EvalueInit();
		private EvalueInit _deequipid1 = new EvalueInit();
		private EvalueInit _deequipnum1 = new EvalueInit();
		private EvalueInit _oneClickSale = new EvalueInit();
		private EvalueInit _level = new EvalueInit();
		/// <summary>
		/// Parameterless constructor used when protobuf-net builds the object. All holders and
		/// lists are already set by field initializers, so the body is empty.
		/// </summary>
		public ResItem(){}
		/// <summary>
		/// A member with IsRequired = true is written on every serialization, even when its value
		/// is zero, so the output always carries it.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }			set { _ID.m_value = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = DataFormat.TwosComplement)]
		public int value
		{
			get { return _value.m_value; }			set { _value.m_value = value; }
		}
		/// <summary>
		/// Repeated int field in the default unpacked form, where each element is written as its
		/// own tag-3 varint.
		/// </summary>
		[ProtoMember(3, Name=@"CopyId", DataFormat = DataFormat.TwosComplement)]
		public List<int> CopyId
		{
			get { 
			    // While the raw list is empty the getter returns _CopyId itself, so whatever adds
			    // through the property at that point, including the deserializer, fills _CopyId.
			    if (_CopyId.Count == 0)
                    return _CopyId;

                // The wrapper is rebuilt only when _CopyId has items and the wrapper's own list is
                // empty. For example, with _CopyId holding 3 and 5, the first read builds new
                // EvalueListInt(_CopyId). Later reads find a non-empty m_value and reuse that
                // wrapper.
                if (_CopyIdEvalue.m_value.Count == 0)
                    _CopyIdEvalue = new EvalueListInt(_CopyId);

                // From this point callers receive the wrapper's list rather than _CopyId.
                return _CopyIdEvalue.m_value; 
			}
		}
		[ProtoMember(4, IsRequired = true, Name=@"beginCost", DataFormat = DataFormat.TwosComplement)]
		public int beginCost
		{
			get { return _beginCost.m_value; }			set { _beginCost.m_value = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		[ProtoMember(6, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type.m_value; }			set { _type.m_value = value; }		}
		/// <summary>
		/// attr uses the same two-step getter as CopyId, with _attr and _attrEvalue.
		/// </summary>
		[ProtoMember(7, Name=@"attr", DataFormat = DataFormat.TwosComplement)]
		public List<int> attr
		{
			get {
			    if (_attr.Count == 0)
                    return _attr;

                if (_attrEvalue.m_value.Count == 0)
                    _attrEvalue = new EvalueListInt(_attr);

                return _attrEvalue.m_value; 
			}
		}
		[ProtoMember(8, IsRequired = true, Name=@"price", DataFormat = DataFormat.TwosComplement)]
		public int price
		{
			get { return _price.m_value; }			set { _price.m_value = value; }
		}
		[ProtoMember(9, IsRequired = true, Name=@"describe", DataFormat = DataFormat.Default)]
		public string describe
		{
			get { return _describe; }
			set { _describe = value; }
		}
		[ProtoMember(10, IsRequired = true, Name=@"icon", DataFormat = DataFormat.Default)]
		public string icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		[ProtoMember(11, IsRequired = true, Name=@"maxHP", DataFormat = DataFormat.TwosComplement)]
		public int maxHP
		{
			get { return _maxHP.m_value; }			set { _maxHP.m_value = value; }
		}
		[ProtoMember(12, IsRequired = true, Name=@"attack", DataFormat = DataFormat.TwosComplement)]
		public int attack
		{
			get { return _attack.m_value; }			set { _attack.m_value = value; }
		}
		/// <summary>
		/// Tag 13 is not assigned in this class, so defense takes 14. Existing tag numbers must
		/// stay fixed for stored data to keep decoding into the same members.
		/// </summary>
		[ProtoMember(14, IsRequired = true, Name=@"defense", DataFormat = DataFormat.TwosComplement)]
		public int defense
		{
			get { return _defense.m_value; }			set { _defense.m_value = value; }
		}
		[ProtoMember(15, IsRequired = true, Name=@"magicDefense", DataFormat = DataFormat.TwosComplement)]
		public int magicDefense
		{
			get { return _magicDefense.m_value; }			set { _magicDefense.m_value = value; }
		}
		[ProtoMember(16, IsRequired = true, Name=@"hit", DataFormat = DataFormat.TwosComplement)]
		public int hit
		{
			get { return _hit.m_value; }			set { _hit.m_value = value; }
		}
		[ProtoMember(17, IsRequired = true, Name=@"dodge", DataFormat = DataFormat.TwosComplement)]
		public int dodge
		{
			get { return _dodge.m_value; }			set { _dodge.m_value = value; }
		}
		[ProtoMember(18, IsRequired = true, Name=@"crit", DataFormat = DataFormat.TwosComplement)]
		public int crit
		{
			get { return _crit.m_value; }			set { _crit.m_value = value; }
		}
		[ProtoMember(19, IsRequired = true, Name=@"angerMul", DataFormat = DataFormat.TwosComplement)]
		public int angerMul
		{
			get { return _angerMul.m_value; }			set { _angerMul.m_value = value; }
		}
		[ProtoMember(20, IsRequired = true, Name=@"maxHPMul", DataFormat = DataFormat.TwosComplement)]
		public int maxHPMul
		{
			get { return _maxHPMul.m_value; }			set { _maxHPMul.m_value = value; }
		}
		[ProtoMember(21, IsRequired = true, Name=@"atkMul", DataFormat = DataFormat.TwosComplement)]
		public int atkMul
		{
			get { return _atkMul.m_value; }			set { _atkMul.m_value = value; }
		}
		[ProtoMember(22, IsRequired = true, Name=@"magicMul", DataFormat = DataFormat.TwosComplement)]
		public int magicMul
		{
			get { return _magicMul.m_value; }			set { _magicMul.m_value = value; }
		}
		[ProtoMember(23, IsRequired = true, Name=@"defMul", DataFormat = DataFormat.TwosComplement)]
		public int defMul
		{
			get { return _defMul.m_value; }			set { _defMul.m_value = value; }
		}
		[ProtoMember(24, IsRequired = true, Name=@"magicDefMul", DataFormat = DataFormat.TwosComplement)]
		public int magicDefMul
		{
			get { return _magicDefMul.m_value; }			set { _magicDefMul.m_value = value; }
		}
		[ProtoMember(25, IsRequired = true, Name=@"hitMul", DataFormat = DataFormat.TwosComplement)]
		public int hitMul
		{
			get { return _hitMul.m_value; }			set { _hitMul.m_value = value; }
		}
		[ProtoMember(26, IsRequired = true, Name=@"dodgeMul", DataFormat = DataFormat.TwosComplement)]
		public int dodgeMul
		{
			get { return _dodgeMul.m_value; }			set { _dodgeMul.m_value = value; }
		}
		[ProtoMember(27, IsRequired = true, Name=@"critMul", DataFormat = DataFormat.TwosComplement)]
		public int critMul
		{
			get { return _critMul.m_value; }			set { _critMul.m_value = value; }
		}
		[ProtoMember(28, IsRequired = true, Name=@"parry", DataFormat = DataFormat.TwosComplement)]
		public int parry
		{
			get { return _parry.m_value; }			set { _parry.m_value = value; }
		}
		[ProtoMember(29, IsRequired = true, Name=@"parryMul", DataFormat = DataFormat.TwosComplement)]
		public int parryMul
		{
			get { return _parryMul.m_value; }			set { _parryMul.m_value = value; }
		}
		[ProtoMember(30, IsRequired = true, Name=@"equiplevel", DataFormat = DataFormat.TwosComplement)]
		public int equiplevel
		{
			get { return _equiplevel.m_value; }			set { _equiplevel.m_value = value; }
		}
		[ProtoMember(31, IsRequired = true, Name=@"quality", DataFormat = DataFormat.TwosComplement)]
		public int quality
		{
			get { return _quality.m_value; }			set { _quality.m_value = value; }
		}
		[ProtoMember(32, IsRequired = true, Name=@"score", DataFormat = DataFormat.TwosComplement)]
		public int score
		{
			get { return _score.m_value; }			set { _score.m_value = value; }
		}
		[ProtoMember(33, IsRequired = true, Name=@"salecoin", DataFormat = DataFormat.TwosComplement)]
		public int salecoin
		{
			get { return _salecoin.m_value; }			set { _salecoin.m_value = value; }
		}
		[ProtoMember(34, IsRequired = true, Name=@"icon1", DataFormat = DataFormat.Default)]
		public string icon1
		{
			get { return _icon1; }
			set { _icon1 = value; }
		}
		[ProtoMember(35, IsRequired = true, Name=@"information", DataFormat = DataFormat.Default)]
		public string information
		{
			get { return _information; }
			set { _information = value; }
		}
		[ProtoMember(36, IsRequired = true, Name=@"color", DataFormat = DataFormat.TwosComplement)]
		public int color
		{
			get { return _color.m_value; }			set { _color.m_value = value; }
		}
		[ProtoMember(37, IsRequired = true, Name=@"gemlevel", DataFormat = DataFormat.TwosComplement)]
		public int gemlevel
		{
			get { return _gemlevel.m_value; }			set { _gemlevel.m_value = value; }
		}
		[ProtoMember(38, IsRequired = true, Name=@"discount", DataFormat = DataFormat.TwosComplement)]
		public int discount
		{
			get { return _discount.m_value; }			set { _discount.m_value = value; }
		}
		[ProtoMember(39, IsRequired = true, Name=@"pos", DataFormat = DataFormat.TwosComplement)]
		public int pos
		{
			get { return _pos.m_value; }			set { _pos.m_value = value; }
		}
		[ProtoMember(40, IsRequired = true, Name=@"set", DataFormat = DataFormat.TwosComplement)]
		public int set
		{
			get { return _set.m_value; }			set { _set.m_value = value; }
		}
		[ProtoMember(41, IsRequired = true, Name=@"esdescrib", DataFormat = DataFormat.Default)]
		public string esdescrib
		{
			get { return _esdescrib; }
			set { _esdescrib = value; }
		}
		[ProtoMember(42, IsRequired = true, Name=@"star", DataFormat = DataFormat.TwosComplement)]
		public int star
		{
			get { return _star.m_value; }			set { _star.m_value = value; }
		}
		[ProtoMember(43, IsRequired = true, Name=@"getequip", DataFormat = DataFormat.TwosComplement)]
		public int getequip
		{
			get { return _getequip.m_value; }			set { _getequip.m_value = value; }
		}
		/// <summary>
		/// equip returns the raw AwakeCost list, and records decoded under tag 44 are added
		/// straight into it.
		/// </summary>
		[ProtoMember(44, Name=@"equip", DataFormat = DataFormat.Default)]
		public List<AwakeCost> equip
		{
			get { return _equip; }
		}
		[ProtoMember(45, Name=@"buff", DataFormat = DataFormat.TwosComplement)]
		public List<int> buff
		{
			// buff uses the same scheme as CopyId: it returns the raw list while that list is
			// empty, and otherwise returns _buffEvalue's list, built once from _buff.
			get {
			    if (_buff.Count == 0)
                    return _buff;

                if (_buffEvalue.m_value.Count == 0)
                    _buffEvalue = new EvalueListInt(_buff);

                return _buffEvalue.m_value; 
			}
		}
		/// <summary>
		/// Repeated strings under tag 46, returned without any wrapper.
		/// </summary>
		[ProtoMember(46, Name=@"model", DataFormat = DataFormat.Default)]
		public List<string> model
		{
			get { return _model; }
		}
		/// <summary>
		/// FixedSize writes the float as a 4-byte field on the wire rather than as a varint.
		/// </summary>
		[ProtoMember(47, IsRequired = true, Name=@"costc", DataFormat = DataFormat.FixedSize)]
		public float costc
		{
			get { return _costc.m_value; }			set { _costc.m_value = value; }
		}
		[ProtoMember(48, IsRequired = true, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
		public int exp
		{
			get { return _exp.m_value; }			set { _exp.m_value = value; }
		}
		[ProtoMember(49, IsRequired = true, Name=@"damtype", DataFormat = DataFormat.TwosComplement)]
		public int damtype
		{
			get { return _damtype.m_value; }			set { _damtype.m_value = value; }
		}
		[ProtoMember(50, IsRequired = true, Name=@"femaleModelScale", DataFormat = DataFormat.TwosComplement)]
		public int femaleModelScale
		{
			get { return _femaleModelScale.m_value; }			set { _femaleModelScale.m_value = value; }
		}
		[ProtoMember(51, IsRequired = true, Name=@"extrascore", DataFormat = DataFormat.TwosComplement)]
		public int extrascore
		{
			get { return _extrascore.m_value; }			set { _extrascore.m_value = value; }
		}
		[ProtoMember(52, IsRequired = true, Name=@"deequipid", DataFormat = DataFormat.TwosComplement)]
		public int deequipid
		{
			get { return _deequipid.m_value; }			set { _deequipid.m_value = value; }
		}
		[ProtoMember(53, IsRequired = true, Name=@"deequipnum", DataFormat = DataFormat.TwosComplement)]
		public int deequipnum
		{
			get { return _deequipnum.m_value; }			set { _deequipnum.m_value = value; }
		}
		[ProtoMember(54, Name=@"rateDis", DataFormat = DataFormat.TwosComplement)]
		public List<int> rateDis
		{
			// rateDis follows the CopyId pattern with _rateDis and _rateDisEvalue.
			get {
			    if (_rateDis.Count == 0)
                    return _rateDis;

                if (_rateDisEvalue.m_value.Count == 0)
                    _rateDisEvalue = new EvalueListInt(_rateDis);

                return _rateDisEvalue.m_value; 
			}
		}
		[ProtoMember(55, Name=@"discountWeight", DataFormat = DataFormat.TwosComplement)]
		public List<int> discountWeight
		{
			// discountWeight follows the CopyId pattern with _discountWeight and
			// _discountWeightEvalue.
			get {
			    if (_discountWeight.Count == 0)
                    return _discountWeight;

                if (_discountWeightEvalue.m_value.Count == 0)
                    _discountWeightEvalue = new EvalueListInt(_discountWeight);

                return _discountWeightEvalue.m_value; 
			}
		}
		[ProtoMember(56, IsRequired = true, Name=@"sysinfo", DataFormat = DataFormat.TwosComplement)]
		public int sysinfo
		{
			get { return _sysinfo.m_value; }			set { _sysinfo.m_value = value; }
		}
		/// <summary>
		/// Unlike its neighbours, iconColor is optional with a declared default of 0. Protobuf-net
		/// skips writing it when it equals 0, and when the field is absent on read nothing is
		/// assigned, so the property returns whatever the freshly constructed _iconColor holds.
		/// </summary>
		[ProtoMember(57, IsRequired = false, Name=@"iconColor", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int iconColor
		{
			get { return _iconColor.m_value; }			set { _iconColor.m_value = value; }
		}
		[ProtoMember(58, IsRequired = true, Name=@"deequipid1", DataFormat = DataFormat.TwosComplement)]
		public int deequipid1
		{
			get { return _deequipid1.m_value; }			set { _deequipid1.m_value = value; }
		}
		[ProtoMember(59, IsRequired = true, Name=@"deequipnum1", DataFormat = DataFormat.TwosComplement)]
		public int deequipnum1
		{
			get { return _deequipnum1.m_value; }			set { _deequipnum1.m_value = value; }
		}
		[ProtoMember(60, IsRequired = true, Name=@"oneClickSale", DataFormat = DataFormat.TwosComplement)]
		public int oneClickSale
		{
			get { return _oneClickSale.m_value; }			set { _oneClickSale.m_value = value; }
		}
		[ProtoMember(61, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level.m_value; }			set { _level.m_value = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
    /// <summary>
    /// Wrapper for the item table: one repeated tag-1 field of ResItem records.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ResItemsList")]
	public class ResItemsList : IExtensible
	{
		private IExtension extensionObject;
		
		private readonly List<ResItem> _list = new List<ResItem>();
		public ResItemsList(){}
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<ResItem> list
		{
			get { return _list; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
    /// <summary>
    /// One entry of a ValueDrop, with three required integer fields: id, num and weight.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ValueDropItem")]
	public class ValueDropItem : IExtensible
	{
		private IExtension extensionObject;
		
		private EvalueInit _id = new EvalueInit();
		private EvalueInit _num = new EvalueInit();
		private EvalueInit _weight = new EvalueInit();
		public ValueDropItem(){}
		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id.m_value; }			set { _id.m_value = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = DataFormat.TwosComplement)]
		public int num
		{
			get { return _num.m_value; }			set { _num.m_value = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"weight", DataFormat = DataFormat.TwosComplement)]
		public int weight
		{
			get { return _weight.m_value; }			set { _weight.m_value = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
    /// <summary>
    /// A drop record made of a required ID and the list of ValueDropItem entries under tag 2.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ValueDrop")]
	public class ValueDrop : IExtensible
	{
		private IExtension extensionObject;
		
		private EvalueInit _ID = new EvalueInit();
		/// <summary>
		/// Readonly and pre-created because items has only a getter, so decoding adds into this
		/// list.
		/// </summary>
		private readonly List<ValueDropItem> _items = new List<ValueDropItem>();
		public ValueDrop(){}
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID.m_value; }			set { _ID.m_value = value; }
		}
		[ProtoMember(2, Name=@"items", DataFormat = DataFormat.Default)]
		public List<ValueDropItem> items
		{
			get { return _items; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
    /// <summary>
    /// Wrapper holding ValueDrop records as one repeated tag-1 field.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ResValueDropList")]
	public class ResValueDropList : IExtensible
	{
		private IExtension extensionObject;
		
		private readonly List<ValueDrop> _list = new List<ValueDrop>();
		public ResValueDropList(){}
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<ValueDrop> list
		{
			get { return _list; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
    /// <summary>
    /// An entry with required id and num fields and optional rate, numFix and information fields.
    /// Each optional holder is constructed with the value its DefaultValue attribute names.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RateDropItem")]
	public class RateDropItem : IExtensible
	{
		private IExtension extensionObject;
		
		private EvalueInit _id = new EvalueInit();
		private EvalueInit _num = new EvalueInit();
		/// <summary>
		/// These constructor arguments must agree with the DefaultValue attributes below.
		/// Protobuf-net leaves a value equal to its declared default out of the output, and on
		/// reading an omitted field assigns nothing. So a rate of 10000 is not written, and after
		/// decoding it reads 10000 only if constructing _rate with 10000 yields that value.
		/// </summary>
		private EvalueInit _rate = new EvalueInit(10000);
		private EvalueInit _numFix = new EvalueInit(0);
		private EvalueInit _information = new EvalueInit(0);
		public RateDropItem(){}
		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id.m_value; }			set { _id.m_value = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = DataFormat.TwosComplement)]
		public int num
		{
			get { return _num.m_value; }			set { _num.m_value = value; }
		}
		/// <summary>
		/// Optional, so rate is written only when it differs from 10000.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"rate", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(10000)]
		public int rate
		{
			get { return _rate.m_value; }			set { _rate.m_value = value; }
		}
		/// <summary>
		/// numFix and information default to 0 and, like rate, are left out of the output whenever
		/// they hold that value.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"numFix", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int numFix
		{
			get { return _numFix.m_value; }			set { _numFix.m_value = value; }
		}
		/// <summary>
		/// Here information is an integer field, unlike the string member of the same name in
		/// ResItem.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"information", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int information
		{
			get { return _information.m_value; }			set { _information.m_value = value; }
		}

		/// <summary>
		/// As in the other classes, this keeps fields read without a matching ProtoMember so that
		/// they are written again on output.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}	

}
