/*
 * Defines protobuf-net message contracts for guild-related table data, arranged as list containers
 * (ResFishbonusList, ResEscortprizeList, ResGuildList, ResGongHuiMapList) whose field 1 holds
 * repeated entries, and some entries nest further lists of their own. Each scalar int, float or
 * long is not stored on the class itself but in an EvalueInit, EvalueFloat or EvalueLone object,
 * read and written through its m_value. Repeated int fields are filled into a plain backing list
 * during deserialization. On a later read, once that list has items, they are wrapped in an
 * EvalueListInt. Every class implements IExtensible so that tags it does not map are kept in an
 * extension object instead of being dropped.
 */
namespace zenrelin
{

  /// <summary>
  /// Container whose only member is repeated field 1 of Fishbonus entries; each entry travels as a
  /// length-delimited nested message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResFishbonusList")]
  public class ResFishbonusList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net constructs instances through this parameterless constructor by default, so the
    /// field initializers have already created every list and value wrapper before any member is
    /// filled from the stream.
    /// </summary>
    public ResFishbonusList() {}
    
    /// <summary>
    /// The list is readonly and its property has no setter, so protobuf-net fills it through the
    /// getter by calling Add for each incoming entry; merging a second payload into the same
    /// instance appends to the existing entries rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Fishbonus> _list = new global::System.Collections.Generic.List<Fishbonus>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Fishbonus> list
    {
      get { return _list; }
    }
  
    /// <summary>
    /// Holds the data of any field whose tag this class does not map, so such fields can be written
    /// back out unchanged; it stays null until the helper below creates it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Delegates to Extensible.GetExtensionObject, which creates the store in extensionObject only
    /// when createIfMissing is true; with false it returns whatever is already there, which may be
    /// null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries two repeated int fields, id and sid, each exposed through the same two-stage getter:
  /// it hands out the raw backing list while that list is empty, and a wrapped list once it has
  /// items.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResGuildMineShowList")]
  public class ResGuildMineShowList : global::ProtoBuf.IExtensible
  {
    public ResGuildMineShowList() {}
    
    /// <summary>
    /// Receives the raw values for tag 1 during deserialization; nothing else writes to it in this
    /// class.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _id = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Starts as an empty wrapper and is replaced only while its m_value is empty, so at most one
    /// rebuild happens after _id gains items, unless m_value is emptied again.
    /// </summary>
    private EvalueListInt _idEvalue = new EvalueListInt();
    [global::ProtoBuf.ProtoMember(1, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> id
    {
      // Example: on a fresh instance _id is empty, so the deserializer receives _id and adds, say,
      // 3, 7 and 9 to it; the next read sees Count 3, finds the wrapper's m_value empty, builds a
      // new EvalueListInt from _id and returns its m_value; later reads skip the rebuild.
      get
      {
        // Returning the backing list itself while it is empty is what lets protobuf-net append
        // values to it, because the property has no setter for the serializer to assign a new
        // list.
        if(_id.Count < 1)
        {
          return _id;
        }
        // The rebuild is keyed on the wrapper's m_value being empty, not on _id changing, so items
        // added to _id after the first wrapped read do not trigger another rebuild.
        if(_idEvalue.m_value.Count < 1)
        {
          _idEvalue = new EvalueListInt(_id);
        }
        // From here on, callers and the serializer get the wrapper's list rather than _id, so
        // writes go out from m_value.
        return _idEvalue.m_value;
      }
    }

    
    /// <summary>
    /// Raw backing list for tag 2, used the same way as _id.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _sid = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Wrapper for sid; it is rebuilt from _sid only while its own m_value is empty.
    /// </summary>
    private EvalueListInt _sidEvalue = new EvalueListInt();
    [global::ProtoBuf.ProtoMember(2, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> sid
    {
      // Same two stages as id: return _sid while it is empty so deserialization can add to it,
      // then wrap it on the first read after it holds items.
      get
      {
        if(_sid.Count < 1)
        {
          return _sid;
        }
        if(_sidEvalue.m_value.Count < 1)
        {
          _sidEvalue = new EvalueListInt(_sid);
        }
        return _sidEvalue.m_value;
      }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Flat record of twelve required scalars; its ints are written as varints and its two floats as
  /// fixed four-byte values.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResEscort")]
  public class ResEscort : global::ProtoBuf.IExtensible
  {
    public ResEscort() {}
    
    /// <summary>
    /// Every scalar property in this file follows this shape: the getter and setter go through the
    /// wrapper's m_value, and the wrapper object itself is never replaced.
    /// </summary>
    private EvalueInit _exp = new EvalueInit();
    /// <summary>
    /// IsRequired = true makes protobuf-net write the field even when its value is 0, so the tag is
    /// present on every serialized entry.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp.m_value; }
      set { _exp.m_value = value; }
    }

    private EvalueInit _quality = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int quality
    {
      get { return _quality.m_value; }
      set { _quality.m_value = value; }
    }

    private EvalueInit _upID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"upID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int upID
    {
      get { return _upID.m_value; }
      set { _upID.m_value = value; }
    }

    /// <summary>
    /// DataFormat.FixedSize sends the float as a 32-bit fixed-width value, so 0.25f and 1000.5f
    /// each take four bytes after the tag, whatever their magnitude.
    /// </summary>
    private EvalueFloat _upchance = new EvalueFloat();
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"upchance", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float upchance
    {
      get { return _upchance.m_value; }
      set { _upchance.m_value = value; }
    }

    private EvalueInit _upnum = new EvalueInit();
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"upnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int upnum
    {
      get { return _upnum.m_value; }
      set { _upnum.m_value = value; }
    }

    private EvalueInit _giftID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"giftID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int giftID
    {
      get { return _giftID.m_value; }
      set { _giftID.m_value = value; }
    }

    private EvalueInit _giftnum = new EvalueInit();
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"giftnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int giftnum
    {
      get { return _giftnum.m_value; }
      set { _giftnum.m_value = value; }
    }

    /// <summary>
    /// Second float of the record, also sent as four fixed bytes.
    /// </summary>
    private EvalueFloat _giftrob = new EvalueFloat();
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"giftrob", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float giftrob
    {
      get { return _giftrob.m_value; }
      set { _giftrob.m_value = value; }
    }

    private EvalueInit _dropID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"dropID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dropID
    {
      get { return _dropID.m_value; }
      set { _dropID.m_value = value; }
    }

    private EvalueInit _showID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"showID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int showID
    {
      get { return _showID.m_value; }
      set { _showID.m_value = value; }
    }

    private EvalueInit _dropnum = new EvalueInit();
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"dropnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dropnum
    {
      get { return _dropnum.m_value; }
      set { _dropnum.m_value = value; }
    }

    /// <summary>
    /// Highest tag in this record; tags 1 to 12 are all used, with no gaps.
    /// </summary>
    private EvalueInit _giftc = new EvalueInit();
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"giftc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int giftc
    {
      get { return _giftc.m_value; }
      set { _giftc.m_value = value; }
    }
  
    /// <summary>
    /// Same extension storage as in the other contracts; ResEscort entries arrive nested inside
    /// ResGuild.escort.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pair of required ints that appears as repeated entries in Escortprize.prizeitem.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="EscortprizeItem")]
  public class EscortprizeItem : global::ProtoBuf.IExtensible
  {
    public EscortprizeItem() {}
    
    /// <summary>
    /// Backing wrapper for tag 1; the pair is always written with both tags, because both fields
    /// are required.
    /// </summary>
    private EvalueInit _id = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id.m_value; }
      set { _id.m_value = value; }
    }

    private EvalueInit _num = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num.m_value; }
      set { _num.m_value = value; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One entry of ResEscortprizeList: five required ints followed by a repeated list of
  /// EscortprizeItem.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Escortprize")]
  public class Escortprize : global::ProtoBuf.IExtensible
  {
    public Escortprize() {}
    
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    /// <summary>
    /// text, title and sender are declared as ints and written as varints, not as strings.
    /// </summary>
    private EvalueInit _text = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int text
    {
      get { return _text.m_value; }
      set { _text.m_value = value; }
    }

    private EvalueInit _title = new EvalueInit();
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int title
    {
      get { return _title.m_value; }
      set { _title.m_value = value; }
    }

    private EvalueInit _sender = new EvalueInit();
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"sender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sender
    {
      get { return _sender.m_value; }
      set { _sender.m_value = value; }
    }

    private EvalueInit _mailID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"mailID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mailID
    {
      get { return _mailID.m_value; }
      set { _mailID.m_value = value; }
    }

  
    /// <summary>
    /// Unlike the scalars, this field is not marked required, so an empty list contributes nothing
    /// to the output and a missing tag 6 simply leaves the list empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<EscortprizeItem> _prizeitem = new global::System.Collections.Generic.List<EscortprizeItem>();
    [global::ProtoBuf.ProtoMember(6, Name=@"prizeitem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<EscortprizeItem> prizeitem
    {
      get { return _prizeitem; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Top-level container whose field 1 repeats Escortprize entries.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResEscortprizeList")]
  public class ResEscortprizeList : global::ProtoBuf.IExtensible
  {
    public ResEscortprizeList() {}
    
    private readonly global::System.Collections.Generic.List<Escortprize> _list = new global::System.Collections.Generic.List<Escortprize>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Escortprize> list
    {
      get { return _list; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The largest record in the file. It has twelve required wrapped ints and one plain string. It
  /// has five repeated int lists using the lazy wrapper getter: tags 9, 10, 13, 14 and 16. It also
  /// has two nested message lists, at tags 17 and 18.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResGuild")]
  public class ResGuild : global::ProtoBuf.IExtensible
  {
    public ResGuild() {}
    
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    private EvalueInit _memberNum = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"memberNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int memberNum
    {
      get { return _memberNum.m_value; }
      set { _memberNum.m_value = value; }
    }

    private EvalueInit _generalNum = new EvalueInit();
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"generalNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int generalNum
    {
      get { return _generalNum.m_value; }
      set { _generalNum.m_value = value; }
    }

    private EvalueInit _exp = new EvalueInit();
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp.m_value; }
      set { _exp.m_value = value; }
    }

    private EvalueInit _open = new EvalueInit();
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"open", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int open
    {
      get { return _open.m_value; }
      set { _open.m_value = value; }
    }

    /// <summary>
    /// The only member of ResGuild kept as a plain field; it is null on a new instance until a
    /// value is set or read from the stream.
    /// </summary>
    private string _minelv;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"minelv", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string minelv
    {
      get { return _minelv; }
      set { _minelv = value; }
    }

    private EvalueInit _minereq = new EvalueInit();
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"minereq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int minereq
    {
      get { return _minereq.m_value; }
      set { _minereq.m_value = value; }
    }

    private EvalueInit _minegift = new EvalueInit();
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"minegift", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int minegift
    {
      get { return _minegift.m_value; }
      set { _minegift.m_value = value; }
    }

    /// <summary>
    /// Raw backing list for tag 9; repeated ints here are not packed, so each element is written
    /// with its own tag followed by a varint.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _mine = new global::System.Collections.Generic.List<int>();
    private EvalueListInt _mineEvalue = new EvalueListInt();
    [global::ProtoBuf.ProtoMember(9, Name=@"mine", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> mine
    {
      // Same pattern as the id getter: the raw list is returned while it is empty, and a wrapper
      // is built from it on the first read after it holds items.
      get
      {
        if(_mine.Count < 1)
        {
          return _mine;
        }
        if(_mineEvalue.m_value.Count < 1)
        {
          _mineEvalue = new EvalueListInt(_mine);
        }
        return _mineEvalue.m_value;
      }
    }

    
    /// <summary>
    /// Raw backing list for tag 10.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _minedrop = new global::System.Collections.Generic.List<int>();
    private EvalueListInt _minedropEvalue = new EvalueListInt();
    [global::ProtoBuf.ProtoMember(10, Name=@"minedrop", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> minedrop
    {
      // With _minedrop holding, for example, two values, the first read builds _minedropEvalue
      // from it and returns the wrapper's list; later reads return that same wrapper's list.
      get
      {
        if(_minedrop.Count < 1)
        {
          return _minedrop;
        }
        if(_minedropEvalue.m_value.Count < 1)
        {
          _minedropEvalue = new EvalueListInt(_minedrop);
        }
        return _minedropEvalue.m_value;
      }
    }

    /// <summary>
    /// Wrapped required int at tag 11; tag 12 below completes the pair before the list at tag 13.
    /// </summary>
    private EvalueInit _minecrit = new EvalueInit();
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"minecrit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int minecrit
    {
      get { return _minecrit.m_value; }
      set { _minecrit.m_value = value; }
    }

    private EvalueInit _minecritnum = new EvalueInit();
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"minecritnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int minecritnum
    {
      get { return _minecritnum.m_value; }
      set { _minecritnum.m_value = value; }
    }

    /// <summary>
    /// Raw backing list for tag 13.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _minetimes = new global::System.Collections.Generic.List<int>();
    private EvalueListInt _minetimesEvalue = new EvalueListInt();
    [global::ProtoBuf.ProtoMember(13, Name=@"minetimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> minetimes
    {
      // Empty-list shortcut first, then a one-time wrap once items exist, as for the other int
      // lists in this class.
      get
      {
        if(_minetimes.Count < 1)
        {
          return _minetimes;
        }
        if(_minetimesEvalue.m_value.Count < 1)
        {
          _minetimesEvalue = new EvalueListInt(_minetimes);
        }
        return _minetimesEvalue.m_value;
      }
    }

    
    /// <summary>
    /// Raw backing list for tag 14.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _mineexp = new global::System.Collections.Generic.List<int>();
    private EvalueListInt _mineexpEvalue = new EvalueListInt();
    [global::ProtoBuf.ProtoMember(14, Name=@"mineexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> mineexp
    {
      // Returns _mineexp itself while it is empty, so incoming values land there rather than in a
      // wrapper.
      get
      {
        if(_mineexp.Count < 1)
        {
          return _mineexp;
        }
        if(_mineexpEvalue.m_value.Count < 1)
        {
          _mineexpEvalue = new EvalueListInt(_mineexp);
        }
        return _mineexpEvalue.m_value;
      }
    }

    /// <summary>
    /// Required int at tag 15, placed between the two list fields at tags 14 and 16.
    /// </summary>
    private EvalueInit _minelimit = new EvalueInit();
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"minelimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int minelimit
    {
      get { return _minelimit.m_value; }
      set { _minelimit.m_value = value; }
    }

    /// <summary>
    /// Raw backing list for tag 16, the last of the five wrapped int lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _mineprice = new global::System.Collections.Generic.List<int>();
    private EvalueListInt _minepriceEvalue = new EvalueListInt();
    [global::ProtoBuf.ProtoMember(16, Name=@"mineprice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> mineprice
    {
      // Same lazy wrapping; once the wrapper holds values, changes made to the returned list are
      // made to the wrapper's m_value.
      get
      {
        if(_mineprice.Count < 1)
        {
          return _mineprice;
        }
        if(_minepriceEvalue.m_value.Count < 1)
        {
          _minepriceEvalue = new EvalueListInt(_mineprice);
        }
        return _minepriceEvalue.m_value;
      }
    }

    
    /// <summary>
    /// Nested ResGuildMineShowList messages, each carrying its own pair of wrapped int lists; this
    /// list itself is a plain readonly list with no wrapper.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResGuildMineShowList> _mineshow = new global::System.Collections.Generic.List<ResGuildMineShowList>();
    [global::ProtoBuf.ProtoMember(17, Name=@"mineshow", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResGuildMineShowList> mineshow
    {
      get { return _mineshow; }
    }
  
    /// <summary>
    /// Nested ResEscort records, filled through the getter the same way as the container lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResEscort> _escort = new global::System.Collections.Generic.List<ResEscort>();
    [global::ProtoBuf.ProtoMember(18, Name=@"escort", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResEscort> escort
    {
      get { return _escort; }
    }
  
    /// <summary>
    /// Required int at tag 19; it and roomNumber are the last two tags of the record.
    /// </summary>
    private EvalueInit _mineall = new EvalueInit();
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"mineall", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mineall
    {
      get { return _mineall.m_value; }
      set { _mineall.m_value = value; }
    }

    /// <summary>
    /// Tag 20 is the highest field number used in ResGuild.
    /// </summary>
    private EvalueInit _roomNumber = new EvalueInit();
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"roomNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roomNumber
    {
      get { return _roomNumber.m_value; }
      set { _roomNumber.m_value = value; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Top-level container whose field 1 repeats ResGuild entries.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResGuildList")]
  public class ResGuildList : global::ProtoBuf.IExtensible
  {
    public ResGuildList() {}
    
    private readonly global::System.Collections.Generic.List<ResGuild> _list = new global::System.Collections.Generic.List<ResGuild>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResGuild> list
    {
      get { return _list; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Required id/num pair used by three ResGongHuiMap lists: stageReward, finishReward and
  /// breakReward.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GuildReward")]
  public class GuildReward : global::ProtoBuf.IExtensible
  {
    public GuildReward() {}
    
    private EvalueInit _id = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id.m_value; }
      set { _id.m_value = value; }
    }

    private EvalueInit _num = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num.m_value; }
      set { _num.m_value = value; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same id/num pair as GuildReward plus a required type at tag 3; it is used by
  /// ResGongHuiMap.mapReward.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GonghuiMapReward")]
  public class GonghuiMapReward : global::ProtoBuf.IExtensible
  {
    public GonghuiMapReward() {}
    
    private EvalueInit _id = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id.m_value; }
      set { _id.m_value = value; }
    }

    private EvalueInit _num = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num.m_value; }
      set { _num.m_value = value; }
    }

    private EvalueInit _type = new EvalueInit();
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type.m_value; }
      set { _type.m_value = value; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Required ints, four plain strings, one long and four reward lists. No member uses tag 12, so
  /// an incoming tag 12 is kept in the extension object like any other unmapped tag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResGongHuiMap")]
  public class ResGongHuiMap : global::ProtoBuf.IExtensible
  {
    public ResGongHuiMap() {}
    
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }

    /// <summary>
    /// Wrapped required int at tag 2; every int in this record is written as a varint.
    /// </summary>
    private EvalueInit _city = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int city
    {
      get { return _city.m_value; }
      set { _city.m_value = value; }
    }

    private EvalueInit _openlevel = new EvalueInit();
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"openlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int openlevel
    {
      get { return _openlevel.m_value; }
      set { _openlevel.m_value = value; }
    }

    private EvalueInit _CP = new EvalueInit();
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"CP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CP
    {
      get { return _CP.m_value; }
      set { _CP.m_value = value; }
    }

    private EvalueInit _timelimit = new EvalueInit();
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"timelimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int timelimit
    {
      get { return _timelimit.m_value; }
      set { _timelimit.m_value = value; }
    }

    /// <summary>
    /// icon, map, name and image are plain string fields, not wrapped, and are null on a new
    /// instance until assigned.
    /// </summary>
    private string _icon;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }

    private string _map;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"map", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string map
    {
      get { return _map; }
      set { _map = value; }
    }

    private string _name;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

  
    /// <summary>
    /// First of three GuildReward lists; stageReward, finishReward and breakReward differ only in
    /// their tags (9, 10, 18).
    /// </summary>
    private readonly global::System.Collections.Generic.List<GuildReward> _stageReward = new global::System.Collections.Generic.List<GuildReward>();
    [global::ProtoBuf.ProtoMember(9, Name=@"stageReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GuildReward> stageReward
    {
      get { return _stageReward; }
    }
  
    private readonly global::System.Collections.Generic.List<GuildReward> _finishReward = new global::System.Collections.Generic.List<GuildReward>();
    [global::ProtoBuf.ProtoMember(10, Name=@"finishReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GuildReward> finishReward
    {
      get { return _finishReward; }
    }
  
    /// <summary>
    /// Holds GonghuiMapReward entries, which carry the extra type field that GuildReward lacks.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GonghuiMapReward> _mapReward = new global::System.Collections.Generic.List<GonghuiMapReward>();
    [global::ProtoBuf.ProtoMember(11, Name=@"mapReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GonghuiMapReward> mapReward
    {
      get { return _mapReward; }
    }
  
    /// <summary>
    /// Numbering resumes at 13 after mapReward at 11.
    /// </summary>
    private EvalueInit _BOSSID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"BOSSID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int BOSSID
    {
      get { return _BOSSID.m_value; }
      set { _BOSSID.m_value = value; }
    }

    private EvalueInit _monsterlevel = new EvalueInit();
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"monsterlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int monsterlevel
    {
      get { return _monsterlevel.m_value; }
      set { _monsterlevel.m_value = value; }
    }

    private EvalueInit _type = new EvalueInit();
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type.m_value; }
      set { _type.m_value = value; }
    }

    /// <summary>
    /// The only long in the file; as a varint it can hold values beyond the int range, such as
    /// 5000000000, using up to ten bytes on the wire.
    /// </summary>
    private EvalueLone _HP = new EvalueLone();
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"HP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long HP
    {
      get { return _HP.m_value; }
      set { _HP.m_value = value; }
    }

    /// <summary>
    /// Plain string at tag 17, placed between the HP value and the last reward list.
    /// </summary>
    private string _image;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"image", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string image
    {
      get { return _image; }
      set { _image = value; }
    }

  
    /// <summary>
    /// Last member at tag 18; like the other lists it is optional on the wire and filled through
    /// the getter.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GuildReward> _breakReward = new global::System.Collections.Generic.List<GuildReward>();
    [global::ProtoBuf.ProtoMember(18, Name=@"breakReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GuildReward> breakReward
    {
      get { return _breakReward; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Top-level container whose field 1 repeats ResGongHuiMap entries.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResGongHuiMapList")]
  public class ResGongHuiMapList : global::ProtoBuf.IExtensible
  {
    public ResGongHuiMapList() {}
    
    private readonly global::System.Collections.Generic.List<ResGongHuiMap> _list = new global::System.Collections.Generic.List<ResGongHuiMap>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResGongHuiMap> list
    {
      get { return _list; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same three required ints as GonghuiMapReward (id, num, type) under its own contract name; no
  /// other class in this file holds a list of it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="cbgReward")]
  public class cbgReward : global::ProtoBuf.IExtensible
  {
    public cbgReward() {}
    
    private EvalueInit _id = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id.m_value; }
      set { _id.m_value = value; }
    }

    private EvalueInit _num = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num.m_value; }
      set { _num.m_value = value; }
    }

    private EvalueInit _type = new EvalueInit();
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type.m_value; }
      set { _type.m_value = value; }
    }
  
    /// <summary>
    /// Same extension storage as every other contract here, so unmapped tags in a cbgReward payload
    /// are preserved.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  

}
