/*
 * Defines two protobuf-net message types for combo records: a two-integer key and a record holding
 * that key, several integer settings, a string and a list of integers. Every integer is stored
 * inside an EvalueInit object and read or written through its m_value, so the public properties
 * act as plain ints while the storage lives in those wrappers. The key type overrides equality and
 * hashing on its two numbers, so separately built keys with the same values match in hashed
 * collections such as a Dictionary.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResComboID")]
  public class ResComboID : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Parameterless constructor lets the serializer create an instance before it fills ID and
    /// ComboID from the stream.
    /// </summary>
    public ResComboID()
    {
    }
    /// <summary>
    /// The wrapper is created with the object, so the getter can read m_value without a null check
    /// even on a fresh key.
    /// </summary>
    private EvalueInit _ID = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private EvalueInit _ComboID = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ComboID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ComboID
    {
      get { return _ComboID.m_value; }
      set { _ComboID.m_value = value; }
    }
    /// <summary>
    /// Hands protobuf-net the per-instance store for fields this contract does not declare,
    /// creating it only when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    public ResComboID(int ID_, int ComboID_)
    {
        ID = ID_;
        ComboID = ComboID_;
    }

    /// <summary>
    /// Folds both numbers into one int: ID 3 and ComboID 7 give 3007. ComboID of 1000 or more
    /// reaches the next ID's range, so ID 2 with ComboID 1005 also gives 3005; such keys share a
    /// hash bucket but Equals still tells them apart.
    /// </summary>
    public override int GetHashCode()
    {
        return ID * 1000 + ComboID;        
    }
   
    /// <summary>
    /// Compares both numbers; obj is dereferenced directly, so it must not be null, and the object
    /// overload below screens out null before calling here.
    /// </summary>
    public bool Equals(ResComboID obj)
    {        
        return (obj.ID == ID) && (obj.ComboID == ComboID);
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
            return false;

        // The as cast yields null for any other type, so comparing with a non-ResComboID returns
        // false instead of throwing.
        ResComboID r = obj as ResComboID;
        if (r == null) return false;

        return Equals(r);
    }
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResCombo")]
  public class ResCombo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Unlike the integer fields this has no initializer, so it stays null until assigned or read
    /// from the stream.
    /// </summary>
    private ResComboID _ID;		
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ResComboID ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private EvalueInit _SkillID = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"SkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SkillID
    {
      get { return _SkillID.m_value; }
      set { _SkillID.m_value = value; }
    }
    private EvalueInit _NeedWeapon = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"NeedWeapon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int NeedWeapon
    {
      get { return _NeedWeapon.m_value; }
      set { _NeedWeapon.m_value = value; }
    }
    private string _Key;		
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Key
    {
      get { return _Key; }
      set { _Key = value; }
    }
    private EvalueInit _Begin = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Begin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Begin
    {
      get { return _Begin.m_value; }
      set { _Begin.m_value = value; }
    }
    private EvalueInit _Priority = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Priority
    {
      get { return _Priority.m_value; }
      set { _Priority.m_value = value; }
    }
    private EvalueInit _NextSkill = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"NextSkill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int NextSkill
    {
      get { return _NextSkill.m_value; }
      set { _NextSkill.m_value = value; }
    }
    private EvalueInit _Level = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Level
    {
      get { return _Level.m_value; }
      set { _Level.m_value = value; }
    }
    private EvalueInit _SkillLevel = new EvalueInit();		
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"SkillLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int SkillLevel
    {
      get { return _SkillLevel.m_value; }
      set { _SkillLevel.m_value = value; }
    }
    /// <summary>
    /// The backing list is readonly and keeps the same instance for the object's life.
    /// </summary>
    private readonly List<int> _Conditon = new List<int>();
    private EvalueListInt _ConditonEvalue = new EvalueListInt();
    [global::ProtoBuf.ProtoMember(10, Name=@"Conditon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> Conditon
    {
      get
      {
        // While empty, the backing list itself is handed out, so items added through the property
        // at that point land in _Conditon.
        if (_Conditon.Count == 0)
          return _Conditon;
        // Once the list has items, the first read wraps it in a new EvalueListInt and later reads
        // reuse that wrapper's m_value; a new wrapper is built only when that m_value is empty.
        if (_ConditonEvalue.m_value.Count == 0)
          _ConditonEvalue = new EvalueListInt(_Conditon);
        return _ConditonEvalue.m_value;
      }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
