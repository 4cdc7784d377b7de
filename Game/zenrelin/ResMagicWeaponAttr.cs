/*
 * Describes, as protobuf-net contracts, a list of weapon attribute rows: ResMagicWeaponAttrList
 * holds ResMagicWeaponAttr rows, and each row holds nine required integers plus an upgrade list of
 * ResMWUGItem id/num pairs. Every integer property keeps its value in the m_value member of its
 * own EvalueInit field rather than in a plain int, so reads and writes from protobuf-net and from
 * callers both pass through that wrapper. Repeated fields are get-only lists created with the
 * object, so they are filled by adding items, never by assigning a new list. Each class keeps an
 * extension object for incoming fields whose tags match no member.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace zenrelin
{
  // message ResMWUGItem
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResMWUGItem")]
  public partial class ResMWUGItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net builds each instance through this parameterless constructor before it sets
    /// fields from the stream.
    /// </summary>
    public ResMWUGItem() {}
    
    /// <summary>
    /// Created with the object, so the id getter and setter always have a wrapper whose m_value
    /// they can read and write.
    /// </summary>
    private EvalueInit _id = new EvalueInit();
                
    /// <summary>
    /// IsRequired makes protobuf-net write tag 1 even when id is 0, and TwosComplement writes a
    /// plain varint, so a negative id takes ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id.m_value; }
      set { _id.m_value = value; }
    }
    private EvalueInit _num = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num.m_value; }
      set { _num.m_value = value; }
    }
    /// <summary>
    /// Stays null until protobuf-net meets an unrecognised tag while reading, or until something
    /// asks for it with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface member, reachable only through an IExtensible reference; it creates the
    /// store in extensionObject on demand when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  // message ResMagicWeaponAttr
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResMagicWeaponAttr")]
  public partial class ResMagicWeaponAttr : global::ProtoBuf.IExtensible
  {
    public ResMagicWeaponAttr() {}
    
    private EvalueInit _ID = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private EvalueInit _maxHP = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxHP
    {
      get { return _maxHP.m_value; }
      set { _maxHP.m_value = value; }
    }
    private EvalueInit _attack = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attack
    {
      get { return _attack.m_value; }
      set { _attack.m_value = value; }
    }
    private EvalueInit _defense = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int defense
    {
      get { return _defense.m_value; }
      set { _defense.m_value = value; }
    }
    private EvalueInit _magicDefense = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magicDefense
    {
      get { return _magicDefense.m_value; }
      set { _magicDefense.m_value = value; }
    }
    private EvalueInit _crit = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int crit
    {
      get { return _crit.m_value; }
      set { _crit.m_value = value; }
    }
    private EvalueInit _hit = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hit
    {
      get { return _hit.m_value; }
      set { _hit.m_value = value; }
    }
    private EvalueInit _dodge = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dodge
    {
      get { return _dodge.m_value; }
      set { _dodge.m_value = value; }
    }
    private EvalueInit _score = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score.m_value; }
      set { _score.m_value = value; }
    }
    /// <summary>
    /// Readonly and never null; with no IsRequired, an empty list writes nothing for tag 10, and
    /// each item is written as its own length-prefixed ResMWUGItem message.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResMWUGItem> _upgrade = new global::System.Collections.Generic.List<ResMWUGItem>();
    [global::ProtoBuf.ProtoMember(10, Name = @"upgrade", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResMWUGItem> upgrade
    {
      get { return _upgrade; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  // message ResMagicWeaponAttrList
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResMagicWeaponAttrList")]
  public partial class ResMagicWeaponAttrList : global::ProtoBuf.IExtensible
  {
    public ResMagicWeaponAttrList() {}
    
    private readonly global::System.Collections.Generic.List<ResMagicWeaponAttr> _list = new global::System.Collections.Generic.List<ResMagicWeaponAttr>();
    /// <summary>
    /// Rows are kept in the order protobuf-net reads them; nothing here checks ID, so two rows may
    /// share one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResMagicWeaponAttr> list
    {
      get { return _list; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
