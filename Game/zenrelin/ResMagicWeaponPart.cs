/*
 * Describes, as protobuf-net contracts, a table of weapon part rows: ResMagicWeaponPartList holds
 * ResMagicWeaponPart rows, each with forty required integers, five required strings, an equip list
 * of ResMagicWeaponWeakupItem messages and five integer lists. Integers live in the m_value of
 * per-field EvalueInit wrappers, while strings sit in plain fields. The five integer lists buff,
 * CopyId, rateDis, discountWeight and attr share one getter pattern: they hand out the raw backing
 * list while it is empty and, once it has items, the m_value of a cached EvalueListInt built from
 * it. Which backing object a read reaches therefore depends on whether the raw list is empty at
 * that moment.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace zenrelin
{
  // message ResMagicWeaponPart
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResMagicWeaponPart")]
  public partial class ResMagicWeaponPart : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates rows through this constructor; once field initializers have run, every
    /// EvalueInit and list field exists, but the five strings are still null.
    /// </summary>
    public ResMagicWeaponPart() {}

    private EvalueInit _ID = new EvalueInit();
                
    /// <summary>
    /// Tag 1; like every integer field in this class it is required, so it is written even when 0,
    /// and TwosComplement encoding gives negative values a ten-byte varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private EvalueInit _pos = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos
    {
      get { return _pos.m_value; }
      set { _pos.m_value = value; }
    }
    private EvalueInit _fabaoid = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"fabaoid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fabaoid
    {
      get { return _fabaoid.m_value; }
      set { _fabaoid.m_value = value; }
    }
    /// <summary>
    /// Strings are stored directly, with no wrapper: they stay null until set or read, unlike the
    /// integers, which always have a wrapper from construction.
    /// </summary>
    private string _name;
                
    /// <summary>
    /// Required with DataFormat Default, so protobuf-net writes name under tag 4 as a
    /// length-prefixed UTF-8 string.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _describe;
                
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string describe
    {
      get { return _describe; }
      set { _describe = value; }
    }
    private string _information;
                
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"information", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string information
    {
      get { return _information; }
      set { _information = value; }
    }
    private string _icon;
                
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private EvalueInit _quality = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int quality
    {
      get { return _quality.m_value; }
      set { _quality.m_value = value; }
    }
    private EvalueInit _star = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int star
    {
      get { return _star.m_value; }
      set { _star.m_value = value; }
    }
    private EvalueInit _maxHP = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxHP
    {
      get { return _maxHP.m_value; }
      set { _maxHP.m_value = value; }
    }
    private EvalueInit _attack = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attack
    {
      get { return _attack.m_value; }
      set { _attack.m_value = value; }
    }
    private EvalueInit _defense = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int defense
    {
      get { return _defense.m_value; }
      set { _defense.m_value = value; }
    }
    private EvalueInit _magicDefense = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magicDefense
    {
      get { return _magicDefense.m_value; }
      set { _magicDefense.m_value = value; }
    }
    private EvalueInit _crit = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int crit
    {
      get { return _crit.m_value; }
      set { _crit.m_value = value; }
    }
    private EvalueInit _hit = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hit
    {
      get { return _hit.m_value; }
      set { _hit.m_value = value; }
    }
    private EvalueInit _dodge = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dodge
    {
      get { return _dodge.m_value; }
      set { _dodge.m_value = value; }
    }
    private EvalueInit _score = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score.m_value; }
      set { _score.m_value = value; }
    }
    private EvalueInit _exp = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp.m_value; }
      set { _exp.m_value = value; }
    }
    private EvalueInit _needfblevel = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name = @"needfblevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int needfblevel
    {
      get { return _needfblevel.m_value; }
      set { _needfblevel.m_value = value; }
    }
    private EvalueInit _getequip = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name = @"getequip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int getequip
    {
      get { return _getequip.m_value; }
      set { _getequip.m_value = value; }
    }
    /// <summary>
    /// Tag 21 holds nested ResMagicWeaponWeakupItem messages, one length-prefixed entry per item;
    /// the list is readonly, so reading appends to it and callers must add or clear items instead
    /// of replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResMagicWeaponWeakupItem> _equip = new global::System.Collections.Generic.List<ResMagicWeaponWeakupItem>();
    [global::ProtoBuf.ProtoMember(21, Name = @"equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResMagicWeaponWeakupItem> equip
    {
      get { return _equip; }
    }

    private EvalueInit _extrascore = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name = @"extrascore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int extrascore
    {
      get { return _extrascore.m_value; }
      set { _extrascore.m_value = value; }
    }
    /// <summary>
    /// Private and referenced only in the buff getter, so every read or write of these values goes
    /// through that getter.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _buff = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// No IsPacked, so protobuf-net writes each element as its own tag-23 varint, and an empty list
    /// writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(23, Name = @"buff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> buff
    {
      get 
      { 
        // While the raw list is empty the getter returns it directly, so code that adds to the
        // result at that point writes into _buff itself.
        if( _buff.Count == 0 )
        {
          return _buff;
        }

        // The cache counts as unbuilt while its m_value has Count 0; then a new EvalueListInt is
        // made from _buff. For _buff holding [3, 7], the first read builds the wrapper and returns
        // its m_value; a second read sees Count 2 and returns the same m_value without rebuilding.
        // If a caller empties that returned list, the next read rebuilds it from _buff.
        if( _buffEvalue.m_value.Count == 0 )
          _buffEvalue = new EvalueListInt( _buff );

        return _buffEvalue.m_value; 
      }
    }
    /// <summary>
    /// Cache for the buff getter; the getter replaces it with a new wrapper rather than changing it
    /// in place.
    /// </summary>
    private EvalueListInt _buffEvalue = new EvalueListInt();

    private EvalueInit _type = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type.m_value; }
      set { _type.m_value = value; }
    }
    /// <summary>
    /// Inside this property's setter, value is the implicit setter parameter, so _value.m_value =
    /// value stores the incoming number rather than reading the property.
    /// </summary>
    private EvalueInit _value = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int value
    {
      get { return _value.m_value; }
      set { _value.m_value = value; }
    }
    private EvalueInit _salecoin = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name = @"salecoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int salecoin
    {
      get { return _salecoin.m_value; }
      set { _salecoin.m_value = value; }
    }
    /// <summary>
    /// CopyId (tag 27) uses the same getter pattern as buff: the raw _CopyId list while it is
    /// empty, then the m_value of _CopyIdEvalue built from it on the first read with items.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _CopyId = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(27, Name = @"CopyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> CopyId
    {
      get 
      { 
        if( _CopyId.Count == 0 )
        {
          return _CopyId;
        }

        // Rebuilt from _CopyId whenever the cached list reports Count 0, for instance after a
        // caller cleared the list it was handed.
        if( _CopyIdEvalue.m_value.Count == 0 )
          _CopyIdEvalue = new EvalueListInt( _CopyId );
        return _CopyIdEvalue.m_value; 
      }
    }
    /// <summary>
    /// Starts as a fresh wrapper, which the CopyId getter treats as not yet built while its m_value
    /// is empty.
    /// </summary>
    private EvalueListInt _CopyIdEvalue = new EvalueListInt();

    private EvalueInit _beginCost = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name = @"beginCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int beginCost
    {
      get { return _beginCost.m_value; }
      set { _beginCost.m_value = value; }
    }
    /// <summary>
    /// beginCost, discount and price are stored independently; no member here derives price from
    /// beginCost and discount.
    /// </summary>
    private EvalueInit _discount = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name = @"discount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int discount
    {
      get { return _discount.m_value; }
      set { _discount.m_value = value; }
    }
    private EvalueInit _price = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name = @"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int price
    {
      get { return _price.m_value; }
      set { _price.m_value = value; }
    }
    /// <summary>
    /// rateDis (tag 31) follows the same pattern with its own cache; it and discountWeight are
    /// separate lists, and nothing here keeps them the same length.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _rateDis = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(31, Name = @"rateDis", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> rateDis
    {
      get 
      { 
        if( _rateDis.Count == 0 )
        {
          return _rateDis;
        }

        if( _rateDisEvalue.m_value.Count == 0 )
          _rateDisEvalue = new EvalueListInt( _rateDis );

        return _rateDisEvalue.m_value; 
      }
    }
    /// <summary>
    /// Replaced, not changed in place, by the rateDis getter whenever its m_value is empty.
    /// </summary>
    private EvalueListInt _rateDisEvalue = new EvalueListInt();

    /// <summary>
    /// discountWeight (tag 32) is cached through _discountWeightEvalue in the same way.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _discountWeight = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(32, Name = @"discountWeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> discountWeight
    {
      get 
      { 
        if( _discountWeight.Count == 0 )
        {
          return _discountWeight;
        }

        if( _discountWeightEvalue.m_value.Count == 0 )
          _discountWeightEvalue = new EvalueListInt( _discountWeight );
        
        return _discountWeightEvalue.m_value; 
      }
    }
    private EvalueListInt _discountWeightEvalue = new EvalueListInt();

    /// <summary>
    /// Tags jump from 32 to 34; an incoming tag 33 matches no member and is kept in
    /// extensionObject, so it is written back out when the row is serialized again.
    /// </summary>
    private EvalueInit _gemlevel = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(34, IsRequired = true, Name = @"gemlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gemlevel
    {
      get { return _gemlevel.m_value; }
      set { _gemlevel.m_value = value; }
    }
    private EvalueInit _color = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(35, IsRequired = true, Name = @"color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int color
    {
      get { return _color.m_value; }
      set { _color.m_value = value; }
    }
    /// <summary>
    /// attr (tag 36) is the fifth list with the cached EvalueListInt getter; like the others, its
    /// raw list is readonly and never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _attr = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(36, Name = @"attr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> attr
    {
      get 
      { 
        if( _attr.Count == 0 )
        {
          return _attr;
        }

        if( _attrEvalue.m_value.Count == 0 )
          _attrEvalue = new EvalueListInt( _attr );
        return _attrEvalue.m_value; 
      }
    }
    private EvalueListInt _attrEvalue = new EvalueListInt();

    private EvalueInit _equiplevel = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(37, IsRequired = true, Name = @"equiplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equiplevel
    {
      get { return _equiplevel.m_value; }
      set { _equiplevel.m_value = value; }
    }
    private EvalueInit _angergetmul = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(38, IsRequired = true, Name = @"angergetmul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int angergetmul
    {
      get { return _angergetmul.m_value; }
      set { _angergetmul.m_value = value; }
    }
    /// <summary>
    /// This multiplier and the ones after it are plain ints stored as read; this class applies no
    /// scaling to them.
    /// </summary>
    private EvalueInit _maxHPMul = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(39, IsRequired = true, Name = @"maxHPMul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxHPMul
    {
      get { return _maxHPMul.m_value; }
      set { _maxHPMul.m_value = value; }
    }
    private EvalueInit _atkMul = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(40, IsRequired = true, Name = @"atkMul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int atkMul
    {
      get { return _atkMul.m_value; }
      set { _atkMul.m_value = value; }
    }
    private EvalueInit _magicMul = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(41, IsRequired = true, Name = @"magicMul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magicMul
    {
      get { return _magicMul.m_value; }
      set { _magicMul.m_value = value; }
    }
    private EvalueInit _defMul = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(42, IsRequired = true, Name = @"defMul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int defMul
    {
      get { return _defMul.m_value; }
      set { _defMul.m_value = value; }
    }
    private EvalueInit _magicDefMul = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(43, IsRequired = true, Name = @"magicDefMul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magicDefMul
    {
      get { return _magicDefMul.m_value; }
      set { _magicDefMul.m_value = value; }
    }
    private EvalueInit _hitMul = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(44, IsRequired = true, Name = @"hitMul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hitMul
    {
      get { return _hitMul.m_value; }
      set { _hitMul.m_value = value; }
    }
    private EvalueInit _dodgeMul = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(45, IsRequired = true, Name = @"dodgeMul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dodgeMul
    {
      get { return _dodgeMul.m_value; }
      set { _dodgeMul.m_value = value; }
    }
    private EvalueInit _critMul = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(46, IsRequired = true, Name = @"critMul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int critMul
    {
      get { return _critMul.m_value; }
      set { _critMul.m_value = value; }
    }
    private EvalueInit _parry = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(47, IsRequired = true, Name = @"parry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int parry
    {
      get { return _parry.m_value; }
      set { _parry.m_value = value; }
    }
    private EvalueInit _parryMul = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(48, IsRequired = true, Name = @"parryMul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int parryMul
    {
      get { return _parryMul.m_value; }
      set { _parryMul.m_value = value; }
    }
    /// <summary>
    /// A second icon string, stored and written like icon but under its own tag 49.
    /// </summary>
    private string _icon1;
                
    [global::ProtoBuf.ProtoMember(49, IsRequired = true, Name = @"icon1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon1
    {
      get { return _icon1; }
      set { _icon1 = value; }
    }
    /// <summary>
    /// deequipid and deequipnum are separate required fields; nothing here ties one to the other or
    /// checks that either is positive.
    /// </summary>
    private EvalueInit _deequipid = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(50, IsRequired = true, Name = @"deequipid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int deequipid
    {
      get { return _deequipid.m_value; }
      set { _deequipid.m_value = value; }
    }
    private EvalueInit _deequipnum = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(51, IsRequired = true, Name = @"deequipnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int deequipnum
    {
      get { return _deequipnum.m_value; }
      set { _deequipnum.m_value = value; }
    }
    private EvalueInit _sysinfo = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(52, IsRequired = true, Name = @"sysinfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sysinfo
    {
      get { return _sysinfo.m_value; }
      set { _sysinfo.m_value = value; }
    }
    /// <summary>
    /// Also holds unknown tags such as 33, so they survive a read and a rewrite of the row.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  // message ResMagicWeaponPartList
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResMagicWeaponPartList")]
  public partial class ResMagicWeaponPartList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates the table through this constructor and then appends each tag-1 row to
    /// list.
    /// </summary>
    public ResMagicWeaponPartList() {}
    
    /// <summary>
    /// Rows keep the order they are read in; this class offers no lookup by ID and does not reject
    /// rows that share an ID.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResMagicWeaponPart> _list = new global::System.Collections.Generic.List<ResMagicWeaponPart>();
    [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResMagicWeaponPart> list
    {
      get { return _list; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
