/*
 * Describes, as protobuf-net contracts, a table of suit rows keyed by a composite ID: MWSuitID
 * carries type, quality and star, ResMagicWeaponSuit pairs one MWSuitID with required integers and
 * strings, and ResMagicWeaponSuitList holds the rows. MWSuitID overrides equality and hashing, so
 * two IDs with the same three values compare equal, which lets it serve as a key in hash-based
 * collections. Its integers, like the row's, are kept in EvalueInit wrappers, and its
 * three-argument constructor fills them through the properties.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace zenrelin
{
  // message MWSuitID
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MWSuitID")]
  public partial class MWSuitID : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The parameterless constructor is what protobuf-net needs to create an ID before reading tags
    /// 1 to 3 into it.
    /// </summary>
    public MWSuitID() {}
    
    private EvalueInit _type = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type.m_value; }
      set { _type.m_value = value; }
    }
    private EvalueInit _quality = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int quality
    {
      get { return _quality.m_value; }
      set { _quality.m_value = value; }
    }
    private EvalueInit _star = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int star
    {
      get { return _star.m_value; }
      set { _star.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// The parameters share names with the backing fields and hide them inside this body, so the
    /// assignments must go through the properties; writing _type = _type would assign the parameter
    /// to itself and leave the wrapper unchanged.
    /// </summary>
    public MWSuitID( int _type, int _quality, int _star)
    {
      type = _type;
      quality = _quality;
      star = _star;
    }

    /// <summary>
    /// Packs the fields into decimal places: type 3, quality 2, star 5 gives 30000 + 200 + 5 =
    /// 30205. Equal IDs always give equal hashes, and for quality and star in 0 to 99, IDs that
    /// differ only in quality or star get distinct hashes.
    /// </summary>
    public  override int GetHashCode()
    {
      return this.type * 10000 + this.quality * 100 + this.star;
    }

    /// <summary>
    /// Compares the three properties one by one; the object overload below calls it only after
    /// ruling out null and other types.
    /// </summary>
    public bool Equals(MWSuitID obj)
    {
      return obj.type == this.type &&
         obj.quality == this.quality &&
         obj.star == this.star;
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }

      // as gives null for any object that is not an MWSuitID, and that case returns false rather
      // than throwing.
      MWSuitID instance = obj as MWSuitID;
      if (instance == null)
      {
        return false;
      }

      return Equals(instance);
    }
  }

  // message ResMagicWeaponSuit
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResMagicWeaponSuit")]
  public partial class ResMagicWeaponSuit : global::ProtoBuf.IExtensible
  {
    public ResMagicWeaponSuit() {}
    
    /// <summary>
    /// Nested message with no initializer, so ID is null on a new row until it is set or read from
    /// tag 1; DataFormat Default writes it as a length-prefixed MWSuitID.
    /// </summary>
    private MWSuitID _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MWSuitID ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private EvalueInit _number = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int number
    {
      get { return _number.m_value; }
      set { _number.m_value = value; }
    }
    private EvalueInit _skilllevel = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"skilllevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skilllevel
    {
      get { return _skilllevel.m_value; }
      set { _skilllevel.m_value = value; }
    }
    private EvalueInit _addbuff = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"addbuff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int addbuff
    {
      get { return _addbuff.m_value; }
      set { _addbuff.m_value = value; }
    }
    private string _describe;
                
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string describe
    {
      get { return _describe; }
      set { _describe = value; }
    }
    private string _describeRemark;
                
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"describeRemark", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string describeRemark
    {
      get { return _describeRemark; }
      set { _describeRemark = value; }
    }
    private string _skillname;
                
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"skillname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string skillname
    {
      get { return _skillname; }
      set { _skillname = value; }
    }
    private string _skillicon;
                
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"skillicon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string skillicon
    {
      get { return _skillicon; }
      set { _skillicon = value; }
    }
    private EvalueInit _skillquality = new EvalueInit();
                
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"skillquality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillquality
    {
      get { return _skillquality.m_value; }
      set { _skillquality.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  // message ResMagicWeaponSuitList
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResMagicWeaponSuitList")]
  public partial class ResMagicWeaponSuitList : global::ProtoBuf.IExtensible
  {
    public ResMagicWeaponSuitList() {}
    
    /// <summary>
    /// Rows keep their read order; the list does not stop two rows from carrying equal MWSuitID
    /// values.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResMagicWeaponSuit> _list = new global::System.Collections.Generic.List<ResMagicWeaponSuit>();
    [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResMagicWeaponSuit> list
    {
      get { return _list; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
