/*
 * Declares a protobuf-net contract for a row of integer stats keyed by ID, and a ResRoleList
 * wrapper whose repeated tag 1 collects those rows in order. Every stat property reads and writes
 * the m_value of its own EvalueInit holder. The holder is created with the object, so a freshly
 * constructed Role can be read before any value is set. All thirteen stat fields are marked
 * required, so serialization writes each one even when it holds its default.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Role")]
  public partial class Role : global::ProtoBuf.IExtensible
  {
    public Role() {}
    
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value;}
      set { _ID.m_value = value; }
    }
    /// <summary>
    /// exp and the stats after it are stored as varints. A negative value is accepted but costs ten
    /// bytes on the wire, while small positive values take one or two.
    /// </summary>
    private EvalueInit _exp = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp.m_value;}
      set { _exp.m_value = value; }
    }
    private EvalueInit _maxHP = new EvalueInit();
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxHP
    {
      get { return _maxHP.m_value;}
      set { _maxHP.m_value = value; }
    }
    private EvalueInit _attack = new EvalueInit();
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attack
    {
      get { return _attack.m_value;}
      set { _attack.m_value = value; }
    }
    /// <summary>
    /// Tag 5 is skipped, and defense takes 6 right after attack's 4. Stored data is matched by tag
    /// number, not by field order, so existing tags must not be renumbered. A value arriving under
    /// tag 5 goes to the extension store rather than to any property.
    /// </summary>
    private EvalueInit _defense = new EvalueInit();
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int defense
    {
      get { return _defense.m_value;}
      set { _defense.m_value = value; }
    }
    private EvalueInit _magicDefense = new EvalueInit();
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magicDefense
    {
      get { return _magicDefense.m_value;}
      set { _magicDefense.m_value = value; }
    }
    private EvalueInit _hit = new EvalueInit();
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hit
    {
      get { return _hit.m_value;}
      set { _hit.m_value = value; }
    }
    private EvalueInit _dodge = new EvalueInit();
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dodge
    {
      get { return _dodge.m_value;}
      set { _dodge.m_value = value; }
    }
    private EvalueInit _crit = new EvalueInit();
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int crit
    {
      get { return _crit.m_value;}
      set { _crit.m_value = value; }
    }
    private EvalueInit _maxanger = new EvalueInit();
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"maxanger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxanger
    {
      get { return _maxanger.m_value;}
      set { _maxanger.m_value = value; }
    }
    private EvalueInit _moveSpeed = new EvalueInit();
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"moveSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int moveSpeed
    {
      get { return _moveSpeed.m_value;}
      set { _moveSpeed.m_value = value; }
    }
		private EvalueInit _physical = new EvalueInit();
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"physical", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int physical
    {
      get { return _physical.m_value;}
      set { _physical.m_value = value; }
    }
		/// <summary>
		/// score carries the highest tag, 14. A new stat needs a tag number not already used in
		/// this class, such as 15, so that it does not clash with data already written under an
		/// existing tag.
		/// </summary>
		private EvalueInit _score = new EvalueInit();
		[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int score
		{
			get { return _score.m_value;}
			set { _score.m_value = value; }
		}
    /// <summary>
    /// Keeps fields read under tags that Role does not declare, such as tag 5, and writes them back
    /// on serialization, so a read-then-write round trip preserves them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRoleList")]
  public partial class ResRoleList : global::ProtoBuf.IExtensible
  {
    public ResRoleList() {}
    
    /// <summary>
    /// Rows are appended to this one list in wire order on deserialization. Two rows with the same
    /// ID both remain, since nothing here checks for duplicates, so any lookup by ID is built by
    /// the code that reads the list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Role> _list = new global::System.Collections.Generic.List<Role>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.RootHidden)]
    public global::System.Collections.Generic.List<Role> list
    {
      get { return _list; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
