/*
 * Declares protobuf-net message contracts for activity, task, chat and GM traffic, each a plain
 * class whose properties the serializer fills or reads by field number. Scalar members are either
 * required, which means they are written even when they hold zero, or optional with a DefaultValue
 * matching their initializer, so unset values are left off the wire. Repeated members are
 * getter-only lists that the serializer appends into. Several contracts nest others as list
 * elements, so ActivityCD, Star and TaskStat travel inside larger messages. Every class keeps its
 * own extension buffer for unknown fields, and no state is shared between instances.
 */
namespace tortador {
  using System;
  
  /// <summary>
  /// Two required ints under field numbers 1 and 2; with IsRequired set, both are serialized even
  /// when zero, so a reader always receives explicit values.
  /// </summary>
  [Serializable()]
  [ProtoBuf.ProtoContract(Name = @"SCActivityDataRsp")]
  public class SCActivityDataRsp : global::ProtoBuf.IExtensible {
	
	  private int _times;
	  
	/// <summary>
	/// The wire carries the field number, not the property name. Renaming the property leaves the
	/// encoding unchanged, but changing the number breaks compatibility with any peer that still
	/// uses the old one.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int times{
	  
		  get { return  _times; }
		  set { _times = value; }
	    }
	    
	    private int _status;
	  
	/// <summary>
	/// TwosComplement writes a plain varint. Non-negative values stay short, but a negative int is
	/// sign-extended to ten bytes on the wire.
	/// </summary>
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int status{
	  
		  get { return  _status; }
		  set { _status = value; }
	    }
	    //--end-normal-field
		private global::ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// Hands protobuf-net the buffer for fields this contract does not declare. The helper
		/// creates it lazily only when createIfMissing is true, so unknown field numbers read from
		/// the wire are kept and written back out instead of being dropped.
		/// </summary>
		global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	
  /// <summary>
  /// Carries one required int as field 1; the message is never empty on the wire because required
  /// members are always written.
  /// </summary>
  [Serializable()]
  [ProtoBuf.ProtoContract(Name = @"CSActivityStartReq")]
  public class CSActivityStartReq : global::ProtoBuf.IExtensible {
	
	  private int _mapID;
	  
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int mapID{
	  
		  get { return  _mapID; }
		  set { _mapID = value; }
	    }
	    //--end-normal-field
		private global::ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// Same pattern as the other contracts: the extension buffer is per instance and only
		/// allocated when the serializer asks for it.
		/// </summary>
		global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
  
  /// <summary>
  /// Contains only repeated members, so when both lists are empty the serialized message has zero
  /// bytes.
  /// </summary>
  [Serializable()]
  [ProtoBuf.ProtoContract(Name = @"SCActivityStartRsp")]
  public class SCActivityStartRsp : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The list is readonly and the property has no setter. protobuf-net deserializes by adding to
    /// the existing list through the getter, so reading into an instance that already holds items
    /// appends rather than replaces.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _random = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Not marked packed, so each int is written with its own tag. For example, three values 5, 7,
    /// 9 produce three separate field-1 entries.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"random", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> random {
      get { return _random; }
    }
  
    private readonly global::System.Collections.Generic.List<HideMonster> _hideMonsters = new global::System.Collections.Generic.List<HideMonster>();
    /// <summary>
    /// DataFormat.Default on a class element type writes each HideMonster as a nested
    /// length-delimited message under field 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"hideMonsters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<HideMonster> hideMonsters {
      get { return _hideMonsters; }
    }
  //--end-normal-field
		private global::ProtoBuf.IExtension extensionObject;
		
		global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	
  /// <summary>
  /// Nine required scalars (including one string), five repeated lists and one optional int,
  /// numbered 1 to 15 with no gaps, in declaration order.
  /// </summary>
  [Serializable()]
  [ProtoBuf.ProtoContract(Name = @"CSActivityFinishReq")]
  public class CSActivityFinishReq : global::ProtoBuf.IExtensible {
	
	  private int _mapID;
	  
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int mapID{
	  
		  get { return  _mapID; }
		  set { _mapID = value; }
	    }
	    
	    private readonly global::System.Collections.Generic.List<int> _killMonsterIDs = new global::System.Collections.Generic.List<int>();
	    /// <summary>
	    /// An empty list writes nothing for field 2. A reader then sees zero elements and cannot
	    /// tell that apart from a list that was never filled.
	    /// </summary>
	    [global::ProtoBuf.ProtoMember(2, Name=@"killMonsterIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public global::System.Collections.Generic.List<int> killMonsterIDs {
	      get { return _killMonsterIDs; }
	    }
	  
	  private int _hp;
	  
	/// <summary>
	/// Required, so hp is always sent, including zero. A negative value costs ten bytes under
	/// TwosComplement.
	/// </summary>
	[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int hp{
	  
		  get { return  _hp; }
		  set { _hp = value; }
	    }
	    
	    private int _hit;
	  
	[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int hit{
	  
		  get { return  _hit; }
		  set { _hit = value; }
	    }
	    
	    private readonly global::System.Collections.Generic.List<int> _trapIDs = new global::System.Collections.Generic.List<int>();
	    /// <summary>
	    /// Kept separate from triggeredTrapIDs at field 14 only by field number. Both are int
	    /// lists, so swapping the numbers would decode without error but exchange their contents.
	    /// </summary>
	    [global::ProtoBuf.ProtoMember(5, Name=@"trapIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public global::System.Collections.Generic.List<int> trapIDs {
	      get { return _trapIDs; }
	    }
	  
	  private int _conStrike;
	  
	[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"conStrike", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int conStrike{
	  
		  get { return  _conStrike; }
		  set { _conStrike = value; }
	    }
	    
	    private int _status;
	  
	[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int status{
	  
		  get { return  _status; }
		  set { _status = value; }
	    }
	    
	    private readonly global::System.Collections.Generic.List<NPCInfo> _NPCs = new global::System.Collections.Generic.List<NPCInfo>();
	    /// <summary>
	    /// Each NPCInfo element is serialized as a nested message; the list follows the same
	    /// append-on-read rule as the other getter-only lists.
	    /// </summary>
	    [global::ProtoBuf.ProtoMember(8, Name=@"NPCs", DataFormat = global::ProtoBuf.DataFormat.Default)]
	    public global::System.Collections.Generic.List<NPCInfo> NPCs {
	      get { return _NPCs; }
	    }
	  
	  /// <summary>
	  /// The string has no initializer and starts as null, unlike the optional strings in
	  /// ChatMessage that start as "".
	  /// </summary>
	  private string _md5;
	  
	/// <summary>
	/// DataFormat.Default for a string means UTF-8 bytes in a length-delimited field.
	/// </summary>
	[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"md5", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  public string md5{
	  
		  get { return  _md5; }
		  set { _md5 = value; }
	    }
	    
	    private int _cardNum;
	  
	[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"cardNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int cardNum{
	  
		  get { return  _cardNum; }
		  set { _cardNum = value; }
	    }
	    
	    private int _unique;
	  
	[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"unique", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int unique{
	  
		  get { return  _unique; }
		  set { _unique = value; }
	    }
	    
	    private int _boss;
	  
	[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"boss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int boss{
	  
		  get { return  _boss; }
		  set { _boss = value; }
	    }
	    
	    private readonly global::System.Collections.Generic.List<int> _weaponsets = new global::System.Collections.Generic.List<int>();
	    /// <summary>
	    /// Repeated ints again; order within the list is preserved through serialization because
	    /// elements are written and read in sequence.
	    /// </summary>
	    [global::ProtoBuf.ProtoMember(13, Name=@"weaponsets", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public global::System.Collections.Generic.List<int> weaponsets {
	      get { return _weaponsets; }
	    }
	  
	    private readonly global::System.Collections.Generic.List<int> _triggeredTrapIDs = new global::System.Collections.Generic.List<int>();
	    [global::ProtoBuf.ProtoMember(14, Name=@"triggeredTrapIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public global::System.Collections.Generic.List<int> triggeredTrapIDs {
	      get { return _triggeredTrapIDs; }
	    }
	  /// <summary>
	  /// Optional with DefaultValue 0, and the initializer is also 0. A zero used_time is not
	  /// written, and a message lacking field 15 reads back as 0. The initializer and the
	  /// DefaultValue must stay equal, otherwise an omitted value would not round-trip.
	  /// </summary>
	  private int _used_time = default(int);
	  [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"used_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  [global::System.ComponentModel.DefaultValue(default(int))]
	  public int used_time{
	  
		  get { return  _used_time; }
		  set { _used_time = value; }
	    }
	    //--end-normal-field
		private global::ProtoBuf.IExtension extensionObject;
		
		global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
			
	
  /// <summary>
  /// A nested contract used as the element type of the starCond list below.
  /// </summary>
  [Serializable()]
  [ProtoBuf.ProtoContract(Name = @"Star")]
  public class Star : global::ProtoBuf.IExtensible {
	
	  /// <summary>
	  /// Starts null and DefaultValue(null) keeps a null item off the wire. A received Star may
	  /// therefore have items == null, and callers have to check before use.
	  /// </summary>
	  private CSItem _items = null;
	  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  [global::System.ComponentModel.DefaultValue(null)]
	  public CSItem items{
	  
		  get { return _items; }
      set { _items = value; }
	    }
	    
	    private int _typeID;
	  
	/// <summary>
	/// Required int written even when zero, so typeID 0 is sent explicitly rather than inferred
	/// from absence.
	/// </summary>
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"typeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int typeID{
	  
		  get { return  _typeID; }
		  set { _typeID = value; }
	    }
	    
	    private int _status;
	  
	[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int status{
	  
		  get { return  _status; }
		  set { _status = value; }
	    }
	    //--end-normal-field
		private global::ProtoBuf.IExtension extensionObject;
		
		global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	
  /// <summary>
  /// Holds six CSItem lists under fields 3, 4, 6, 7, 8 and 9. Since they share an element type,
  /// only the field number tells them apart, and renumbering one would silently move items into
  /// another list.
  /// </summary>
  [Serializable()]
  [ProtoBuf.ProtoContract(Name = @"SCActivityFinishRsp")]
  public class SCActivityFinishRsp : global::ProtoBuf.IExtensible {
	
	  private int _mapID;
	  
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int mapID{
	  
		  get { return  _mapID; }
		  set { _mapID = value; }
	    }
	    
	    /// <summary>
	    /// Each Star is encoded as a nested message, including its own optional items field.
	    /// </summary>
	    private readonly global::System.Collections.Generic.List<Star> _starCond = new global::System.Collections.Generic.List<Star>();
	    [global::ProtoBuf.ProtoMember(2, Name=@"starCond", DataFormat = global::ProtoBuf.DataFormat.Default)]
	    public global::System.Collections.Generic.List<Star> starCond {
	      get { return _starCond; }
	    }
	  
	    private readonly global::System.Collections.Generic.List<CSItem> _currdropItems = new global::System.Collections.Generic.List<CSItem>();
	    /// <summary>
	    /// An element-by-element repeated field, so appending items here before serializing adds
	    /// one field-3 entry per item.
	    /// </summary>
	    [global::ProtoBuf.ProtoMember(3, Name=@"currdropItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
	    public global::System.Collections.Generic.List<CSItem> currdropItems {
	      get { return _currdropItems; }
	    }
	  
	    private readonly global::System.Collections.Generic.List<CSItem> _alldropItems = new global::System.Collections.Generic.List<CSItem>();
	    [global::ProtoBuf.ProtoMember(4, Name=@"alldropItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
	    public global::System.Collections.Generic.List<CSItem> alldropItems {
	      get { return _alldropItems; }
	    }
	  
	  private int _status;
	  
	/// <summary>
	/// The only scalar besides mapID in this response. It is required, so zero is transmitted.
	/// </summary>
	[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int status{
	  
		  get { return  _status; }
		  set { _status = value; }
	    }
	    
	    private readonly global::System.Collections.Generic.List<CSItem> _dropItems = new global::System.Collections.Generic.List<CSItem>();
	    [global::ProtoBuf.ProtoMember(6, Name=@"dropItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
	    public global::System.Collections.Generic.List<CSItem> dropItems {
	      get { return _dropItems; }
	    }
	  
	    private readonly global::System.Collections.Generic.List<CSItem> _hideMonsterItem = new global::System.Collections.Generic.List<CSItem>();
	    [global::ProtoBuf.ProtoMember(7, Name=@"hideMonsterItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
	    public global::System.Collections.Generic.List<CSItem> hideMonsterItem {
	      get { return _hideMonsterItem; }
	    }
	  
	    private readonly global::System.Collections.Generic.List<CSItem> _additionalItems = new global::System.Collections.Generic.List<CSItem>();
	    [global::ProtoBuf.ProtoMember(8, Name=@"additionalItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
	    public global::System.Collections.Generic.List<CSItem> additionalItems {
	      get { return _additionalItems; }
	    }
	  
	    private readonly global::System.Collections.Generic.List<CSItem> _vipawardItems = new global::System.Collections.Generic.List<CSItem>();
	    /// <summary>
	    /// The same field name appears as field 2 in the sweep contracts. Numbers are scoped per
	    /// contract, so this field 9 is unrelated to those.
	    /// </summary>
	    [global::ProtoBuf.ProtoMember(9, Name=@"vipawardItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
	    public global::System.Collections.Generic.List<CSItem> vipawardItems {
	      get { return _vipawardItems; }
	    }
	    
	    
	  //--end-normal-field
		private global::ProtoBuf.IExtension extensionObject;
		
		global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	
  /// <summary>
  /// Four required ints; instances travel as elements of SCActivityGetCDtimeRsp.CDTimes rather than
  /// on their own.
  /// </summary>
  [Serializable()]
  [ProtoBuf.ProtoContract(Name = @"ActivityCD")]
  public class ActivityCD : global::ProtoBuf.IExtensible {
	
	  private int _type;
	  
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int type{
	  
		  get { return  _type; }
		  set { _type = value; }
	    }
	    
	    private int _CDTime;
	  
	/// <summary>
	/// TwosComplement again; a negative CDTime would be encoded in ten bytes.
	/// </summary>
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"CDTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int CDTime{
	  
		  get { return  _CDTime; }
		  set { _CDTime = value; }
	    }
	    
	    private int _times;
	  
	[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int times{
	  
		  get { return  _times; }
		  set { _times = value; }
	    }
	    
	    private int _status;
	  
	[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int status{
	  
		  get { return  _status; }
		  set { _status = value; }
	    }
	    //--end-normal-field
		private global::ProtoBuf.IExtension extensionObject;
		
		global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
		
  [Serializable()]
  [ProtoBuf.ProtoContract(Name = @"SCActivityGetCDtimeRsp")]
  public class SCActivityGetCDtimeRsp : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Each ActivityCD is written as its own length-delimited record under field 1, so the receiver
    /// rebuilds one object per record in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityCD> _CDTimes = new global::System.Collections.Generic.List<ActivityCD>();
    [global::ProtoBuf.ProtoMember(1, Name=@"CDTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityCD> CDTimes {
      get { return _CDTimes; }
    }
  //--end-normal-field
		private global::ProtoBuf.IExtension extensionObject;
		
		global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	
  /// <summary>
  /// Here type is field 1 and mapID is field 2, the reverse of contracts where mapID is field 1.
  /// Each contract numbers its fields independently.
  /// </summary>
  [Serializable()]
  [ProtoBuf.ProtoContract(Name = @"CSActivitySweepReq")]
  public class CSActivitySweepReq : global::ProtoBuf.IExtensible {
	
	  private int _type;
	  
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int type{
	  
		  get { return  _type; }
		  set { _type = value; }
	    }
	    
	    private int _mapID;
	  
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int mapID{
	  
		  get { return  _mapID; }
		  set { _mapID = value; }
	    }
	    //--end-normal-field
		private global::ProtoBuf.IExtension extensionObject;
		
		global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
		
  /// <summary>
  /// Has the same layout as SCActivitySweepRsp, with CSItem lists at fields 1 and 2, so bytes
  /// serialized from one decode into the other without loss.
  /// </summary>
  [Serializable()]
  [ProtoBuf.ProtoContract(Name = @"ActivitySweep")]
  public class ActivitySweep : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Getter-only list that the serializer fills in place.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CSItem> _items = new global::System.Collections.Generic.List<CSItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSItem> items {
      get { return _items; }
    }
  
    private readonly global::System.Collections.Generic.List<CSItem> _vipawardItems = new global::System.Collections.Generic.List<CSItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"vipawardItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSItem> vipawardItems {
      get { return _vipawardItems; }
    }
  //--end-normal-field
		private global::ProtoBuf.IExtension extensionObject;
		
		global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
  
  /// <summary>
  /// Field numbers and element types match ActivitySweep exactly, so the two are wire-compatible.
  /// Changing either one alone breaks that equivalence.
  /// </summary>
  [Serializable()]
  [ProtoBuf.ProtoContract(Name = @"SCActivitySweepRsp")]
  public class SCActivitySweepRsp : global::ProtoBuf.IExtensible {
    private readonly global::System.Collections.Generic.List<CSItem> _items = new global::System.Collections.Generic.List<CSItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSItem> items {
      get { return _items; }
    }
  
    private readonly global::System.Collections.Generic.List<CSItem> _vipawardItems = new global::System.Collections.Generic.List<CSItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"vipawardItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CSItem> vipawardItems {
      get { return _vipawardItems; }
    }
  //--end-normal-field
		private global::ProtoBuf.IExtension extensionObject;
		
		global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	
 /// <summary>
 /// Two required ints; used as the element type of SCTaskInfoRsp.accepted and
 /// SCTaskChangeRsp.tasks.
 /// </summary>
 [Serializable()]
  [ProtoBuf.ProtoContract(Name = @"TaskStat")]
  public class TaskStat : global::ProtoBuf.IExtensible {
	
	  private int _id;
	  
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int id{
	  
		  get { return  _id; }
		  set { _id = value; }
	    }
	    
	    private int _progress;
	  
	/// <summary>
	/// Required, so a progress of zero is still sent and the receiver can distinguish a task with
	/// zero progress from one missing entirely from the list.
	/// </summary>
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int progress{
	  
		  get { return  _progress; }
		  set { _progress = value; }
	    }
	    //--end-normal-field
		private global::ProtoBuf.IExtension extensionObject;
		
		global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
		
  /// <summary>
  /// Combines two plain int lists with a list of nested TaskStat messages; the two int lists are
  /// distinguished only by fields 1 and 3.
  /// </summary>
  [Serializable()]
  [ProtoBuf.ProtoContract(Name = @"SCTaskInfoRsp")]
  public class SCTaskInfoRsp : global::ProtoBuf.IExtensible {
    private readonly global::System.Collections.Generic.List<int> _finished = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"finished", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> finished {
      get { return _finished; }
    }
  
    /// <summary>
    /// Each TaskStat is a nested message, and deserializing into an existing instance appends to
    /// whatever accepted already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TaskStat> _accepted = new global::System.Collections.Generic.List<TaskStat>();
    [global::ProtoBuf.ProtoMember(2, Name=@"accepted", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TaskStat> accepted {
      get { return _accepted; }
    }
  
    private readonly global::System.Collections.Generic.List<int> _activeAward = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"activeAward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> activeAward {
      get { return _activeAward; }
    }
  //--end-normal-field
		private global::ProtoBuf.IExtension extensionObject;
		
		global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	
  /// <summary>
  /// One required int as field 1.
  /// </summary>
  [Serializable()]
  [ProtoBuf.ProtoContract(Name = @"CSTaskCommitReq")]
  public class CSTaskCommitReq : global::ProtoBuf.IExtensible {
	
	  private int _id;
	  
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int id{
	  
		  get { return  _id; }
		  set { _id = value; }
	    }
	    //--end-normal-field
		private global::ProtoBuf.IExtension extensionObject;
		
		global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
		
  /// <summary>
  /// A single repeated TaskStat field; an empty list produces an empty message.
  /// </summary>
  [Serializable()]
  [ProtoBuf.ProtoContract(Name = @"SCTaskChangeRsp")]
  public class SCTaskChangeRsp : global::ProtoBuf.IExtensible {
    private readonly global::System.Collections.Generic.List<TaskStat> _tasks = new global::System.Collections.Generic.List<TaskStat>();
    [global::ProtoBuf.ProtoMember(1, Name=@"tasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TaskStat> tasks {
      get { return _tasks; }
    }
  //--end-normal-field
		private global::ProtoBuf.IExtension extensionObject;
		
		global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
	
  [Serializable()]
  [ProtoBuf.ProtoContract(Name = @"SCTaskFinishRsp")]
  public class SCTaskFinishRsp : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Unpacked repeated ints, one tag per id.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _ids = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> ids {
      get { return _ids; }
    }
  //--end-normal-field
		private global::ProtoBuf.IExtension extensionObject;
		
		global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
		
  /// <summary>
  /// One required int, the same shape as CSTaskCommitReq, so their bytes are interchangeable.
  /// </summary>
  [Serializable()]
  [ProtoBuf.ProtoContract(Name = @"CSTaskActiveRewardReq")]
  public class CSTaskActiveRewardReq : global::ProtoBuf.IExtensible {
	
	  private int _id;
	  
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public int id{
	  
		  get { return  _id; }
		  set { _id = value; }
	    }
	    //--end-normal-field
		private global::ProtoBuf.IExtension extensionObject;
		
		global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
		
}

namespace tortador{
   using System;
/// <summary>
/// Six required members (fields 1 to 4 and 6) and seven optional ones. Every optional member has an
/// initializer equal to its DefaultValue, so values left at their defaults are not sent and come
/// back unchanged when absent.
/// </summary>
[Serializable()]
[ProtoBuf.ProtoContract(Name=@"ChatMessage")]
public class ChatMessage : global::ProtoBuf.IExtensible
{
	/// <summary>
	/// A long encoded as an int64 varint under TwosComplement.
	/// </summary>
	private long _rid;
	[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public long rid
	{
		get { return _rid; }
		set { _rid = value; }
	}
	private int _level;
	[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int level
	{
		get { return _level; }
		set { _level = value; }
	}
	private int _icon;
	[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int icon
	{
		get { return _icon; }
		set { _icon = value; }
	}
	/// <summary>
	/// Required string with no initializer, so it starts null until assigned.
	/// </summary>
	private string _name;
	[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
	public string name
	{
		get { return _name; }
		set { _name = value; }
	}
	/// <summary>
	/// Optional with default "". An empty msg is omitted from the wire, and a message without field
	/// 5 reads back as "", not null.
	/// </summary>
	private string _msg = "";
	[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
	[global::System.ComponentModel.DefaultValue("")]
	public string msg
	{
		get { return _msg; }
		set { _msg = value; }
	}
	private int _vip;
	[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	public int vip
	{
		get { return _vip; }
		set { _vip = value; }
	}
	/// <summary>
	/// Optional int; zero is not written, so a reader cannot tell zero from absent.
	/// </summary>
	private int _type = default(int);
	[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(int))]
	public int type
	{
		get { return _type; }
		set { _type = value; }
	}

    // 语音消息封装
    private byte[] _voice = null;
    /// <summary>
    /// A byte array is written as a length-delimited bytes field. When it is null,
    /// DefaultValue(null) keeps field 8 off the wire entirely.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"voice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] voice {
        get { return _voice; }
        set { _voice = value; }
    }

    private int _voice_time = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"voice_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int voice_time {
        get { return _voice_time; }
        set { _voice_time = value; }
    }
    /// <summary>
    /// Stored and sent independently of the voice array; the class never derives or checks it
    /// against voice.Length.
    /// </summary>
    private int _voice_length = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"voice_length", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int voice_length {
        get { return _voice_length; }
        set { _voice_length = value; }
    }
    private int _target = default(int);
    /// <summary>
    /// Optional, default 0; a zero target is omitted like the other optional ints.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int target {
        get { return _target; }
        set { _target = value; }
    }

    /// <summary>
    /// The verbatim literal @"" is just the empty string, matching the DefaultValue, so an empty
    /// func_msg is omitted and absence reads back as "".
    /// </summary>
    private string _func_msg = @"";
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"func_msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string func_msg {
        get { return _func_msg; }
        set { _func_msg = value; }
    }
    private int _time = default(int);
    /// <summary>
    /// Optional int with default 0; it follows the same omit-when-zero rule as voice_time and type.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int time {
        get { return _time; }
        set { _time = value; }
    }
    //--end-normal-field
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Returns the lazily created extension buffer that keeps unknown fields from incoming
    /// messages.
    /// </summary>
    global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

}

namespace tortador
{
    using System;
    /// <summary>
    /// Mixes auto-properties for the required members with explicit backing fields for mid and the
    /// params list. Auto-properties start at null or 0 until assigned.
    /// </summary>
    [Serializable()]
	[ProtoBuf.ProtoContract(Name=@"GMMessage")]
    public class GMMessage : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<string> _params = new global::System.Collections.Generic.List<string>();
        /// <summary>
        /// Field 1 of the contract is the msg string. It is required and starts null because the
        /// auto-property has no initializer.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string msg
        {
            get;
            set;
        }
    
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"interval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int interval
        {
            get;
            set;
        }

        /// <summary>
        /// time_begin and time_end are independent required ints; nothing here checks their order
        /// or ties them to interval.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"time_begin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int time_begin
        {
            get;
            set;
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"time_end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int time_end
        {
            get;
            set;
        }

        /// <summary>
        /// Optional with initializer and DefaultValue both 0, so a zero mid is omitted and reads
        /// back as 0.
        /// </summary>
        private int _mid = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mid
        {
            get { return _mid; }
            set { _mid = value; }
        }

        /// <summary>
        /// The @ prefix is needed because params is a C# keyword. The wire name in the attribute
        /// stays "params", and each string is written as its own field-6 entry.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name=@"params", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> @params
        {
            get { return _params; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Keeps fields that GMMessage does not declare, so they survive a read and rewrite.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
