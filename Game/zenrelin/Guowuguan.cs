/*
 * Describes one protobuf-net record of fourteen required members. Twelve are ints, each held in
 * its own wrapper, and two are strings, mapname under tag 10 and name under tag 14.
 * ResGuowuguanList holds these records as a repeated list. The tag numbers, not the C# member
 * order or names, are what identify each field on the wire.
 */
using System;
using ProtoBuf;

namespace zenrelin
{
    /// <summary>
    /// The contract Name sets the message name protobuf-net uses, independent of the C# class name.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Guowuguan")]
  public class Guowuguan : IExtensible
  {
    /// <summary>
    /// Each int member reads and writes the m_value of a wrapper created together with the object,
    /// so a fresh instance never has a null wrapper behind its properties.
    /// </summary>
    private EvalueInit _ID = new EvalueInit();
    /// <summary>
    /// Changing a tag number breaks reading of data already written with the old number, so tags
    /// 1–14 must stay as they are.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
  
    /// <summary>
    /// startRanking and endRanking are stored exactly as given, and neither setter compares them
    /// with the other.
    /// </summary>
    private EvalueInit _startRanking = new EvalueInit();
    [ProtoMember(2, IsRequired = true, Name=@"startRanking", DataFormat = DataFormat.TwosComplement)]
    public int startRanking
    {
      get { return _startRanking.m_value; }
      set { _startRanking.m_value = value; }
    }
  
    private EvalueInit _endRanking = new EvalueInit();
    [ProtoMember(3, IsRequired = true, Name=@"endRanking", DataFormat = DataFormat.TwosComplement)]
    public int endRanking
    {
      get { return _endRanking.m_value; }
      set { _endRanking.m_value = value; }
    }
  
    private EvalueInit _peopleNum = new EvalueInit();
    [ProtoMember(4, IsRequired = true, Name=@"peopleNum", DataFormat = DataFormat.TwosComplement)]
    public int peopleNum
    {
      get { return _peopleNum.m_value; }
      set { _peopleNum.m_value = value; }
    }
  
    private EvalueInit _timelimit = new EvalueInit();
    [ProtoMember(5, IsRequired = true, Name=@"timelimit", DataFormat = DataFormat.TwosComplement)]
    public int timelimit
    {
      get { return _timelimit.m_value; }
      set { _timelimit.m_value = value; }
    }
  
    private EvalueInit _gold1 = new EvalueInit();
    [ProtoMember(6, IsRequired = true, Name=@"gold1", DataFormat = DataFormat.TwosComplement)]
    public int gold1
    {
      get { return _gold1.m_value; }
      set { _gold1.m_value = value; }
    }
  
    private EvalueInit _gold2 = new EvalueInit();
    [ProtoMember(7, IsRequired = true, Name=@"gold2", DataFormat = DataFormat.TwosComplement)]
    public int gold2
    {
      get { return _gold2.m_value; }
      set { _gold2.m_value = value; }
    }
  
    /// <summary>
    /// TwosComplement encodes ints as plain varints: 300 takes 2 bytes, while any negative value
    /// takes 10 bytes on the wire.
    /// </summary>
    private EvalueInit _rateDrop = new EvalueInit();
    [ProtoMember(8, IsRequired = true, Name=@"rateDrop", DataFormat = DataFormat.TwosComplement)]
    public int rateDrop
    {
      get { return _rateDrop.m_value; }
      set { _rateDrop.m_value = value; }
    }
  
    private EvalueInit _theGeneral = new EvalueInit();
    [ProtoMember(9, IsRequired = true, Name=@"theGeneral", DataFormat = DataFormat.TwosComplement)]
    public int theGeneral
    {
      get { return _theGeneral.m_value; }
      set { _theGeneral.m_value = value; }
    }
  
    /// <summary>
    /// Strings are plain fields with no wrapper and start null until they are set or read.
    /// </summary>
    private string _mapname;
    [ProtoMember(10, IsRequired = true, Name=@"mapname", DataFormat = DataFormat.Default)]
    public string mapname
    {
      get { return _mapname; }
      set { _mapname = value; }
    }
    
    /// <summary>
    /// closeFighting, farFighting and uniqueDamage follow the same wrapped-int pattern under tags
    /// 11 to 13.
    /// </summary>
    private EvalueInit _closeFighting = new EvalueInit();
    [ProtoMember(11, IsRequired = true, Name=@"closeFighting", DataFormat = DataFormat.TwosComplement)]
    public int closeFighting
    {
      get { return _closeFighting.m_value; }
      set { _closeFighting.m_value = value; }
    }
    
    private EvalueInit _farFighting = new EvalueInit();
    [ProtoMember(12, IsRequired = true, Name=@"farFighting", DataFormat = DataFormat.TwosComplement)]
    public int farFighting
    {
      get { return _farFighting.m_value; }
      set { _farFighting.m_value = value; }
    }
    
    private EvalueInit _uniqueDamage = new EvalueInit();
    [ProtoMember(13, IsRequired = true, Name=@"uniqueDamage", DataFormat = DataFormat.TwosComplement)]
    public int uniqueDamage
    {
      get { return _uniqueDamage.m_value; }
      set { _uniqueDamage.m_value = value; }
    }
    
    private string _name;
    [ProtoMember(14, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// Fields read with tags this class does not declare are kept here, so a record that is read
    /// and rewritten keeps them. GetExtensionObject creates the store only when createIfMissing is
    /// true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
