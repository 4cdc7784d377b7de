/*
 * Declares protobuf-net message contracts for two tables of rows, each wrapped by a list message
 * whose single repeated field, tag 1, collects the rows. Arenaprize1 rows pair an integer ID with
 * two repeated groups of Item entries. Arenaprize2 rows carry an ID, three further integers and
 * one repeated group of Item entries. When a ResArenaprize1List or ResArenaprize2List is
 * deserialized, protobuf-net fills its list with row objects and then fills each row's Item lists,
 * so data flows from the wrapper down to Item. Every integer property reads and writes the m_value
 * of its own EvalueInit holder instead of a plain int field.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Item")]
  public partial class Item : global::ProtoBuf.IExtensible
  {
    public Item() {}
    
    /// <summary>
    /// Each holder is created along with the object, so the id and num accessors can dereference it
    /// without a null check before any value is set. Tags 1 and 2 are required, so both values are
    /// written on serialization even when they hold their default.
    /// </summary>
    private EvalueInit _id = new EvalueInit();
    /// <summary>
    /// TwosComplement stores the int as a plain varint: a small non-negative value such as 5 takes
    /// one byte, while any negative value takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id.m_value;}
      set { _id.m_value = value; }
    }
    private EvalueInit _num = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num.m_value;}
      set { _num.m_value = value; }
    }
    /// <summary>
    /// Holds fields read under tags this contract does not declare. protobuf-net keeps them here on
    /// read and writes them back on serialization, and creates the store only when createIfMissing
    /// is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Arenaprize1")]
  public partial class Arenaprize1 : global::ProtoBuf.IExtensible
  {
    public Arenaprize1() {}
    
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value;}
      set { _ID.m_value = value; }
    }
    /// <summary>
    /// The list is created once and has no setter, so deserialization appends Item entries to this
    /// same instance rather than replacing it. Reading data into a row that already holds items
    /// therefore adds to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Item> _winitem = new global::System.Collections.Generic.List<Item>();
    [global::ProtoBuf.ProtoMember(2, Name=@"winitem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.RootHidden)]
    public global::System.Collections.Generic.List<Item> winitem
    {
      get { return _winitem; }
    }
  
    /// <summary>
    /// loseitem is built the same way as winitem, and the two groups are kept apart on the wire
    /// only by their tags, 2 and 3. Swapping those numbers would swap the groups when existing data
    /// is read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Item> _loseitem = new global::System.Collections.Generic.List<Item>();
    [global::ProtoBuf.ProtoMember(3, Name=@"loseitem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.RootHidden)]
    public global::System.Collections.Generic.List<Item> loseitem
    {
      get { return _loseitem; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResArenaprize1List")]
  public partial class ResArenaprize1List : global::ProtoBuf.IExtensible
  {
    public ResArenaprize1List() {}
    
    /// <summary>
    /// Tag 1 holds every Arenaprize1 row in wire order. An empty table writes nothing for this
    /// field and reads back as an empty list, not null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Arenaprize1> _list = new global::System.Collections.Generic.List<Arenaprize1>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.RootHidden)]
    public global::System.Collections.Generic.List<Arenaprize1> list
    {
      get { return _list; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Arenaprize2")]
  public partial class Arenaprize2 : global::ProtoBuf.IExtensible
  {
    public Arenaprize2() {}
    
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value;}
      set { _ID.m_value = value; }
    }
    private EvalueInit _upprize = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"upprize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int upprize
    {
      get { return _upprize.m_value;}
      set { _upprize.m_value = value; }
    }
    /// <summary>
    /// prizeitem sits at tag 3 between the required integers. An Arenaprize2 with no prize entries
    /// still writes ID, upprize, text and text0, because those tags are required.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Item> _prizeitem = new global::System.Collections.Generic.List<Item>();
    [global::ProtoBuf.ProtoMember(3, Name=@"prizeitem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.RootHidden)]
    public global::System.Collections.Generic.List<Item> prizeitem
    {
      get { return _prizeitem; }
    }
  
    private EvalueInit _text = new EvalueInit();
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int text
    {
      get { return _text.m_value;}
      set { _text.m_value = value; }
    }
    private EvalueInit _text0 = new EvalueInit();
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"text0", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int text0
    {
      get { return _text0.m_value;}
      set { _text0.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResArenaprize2List")]
  public partial class ResArenaprize2List : global::ProtoBuf.IExtensible
  {
    public ResArenaprize2List() {}
    
    /// <summary>
    /// This wrapper has the same shape as ResArenaprize1List and differs only in row type. The
    /// caller must therefore know which table a byte stream holds before choosing the type to read
    /// it as.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Arenaprize2> _list = new global::System.Collections.Generic.List<Arenaprize2>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.RootHidden)]
    public global::System.Collections.Generic.List<Arenaprize2> list
    {
      get { return _list; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
