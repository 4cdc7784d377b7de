/*
 * Defines one flower-sending record. It carries required ints for ID, costid, costnum, VIPneed and
 * CharmValue, and a repeated list of FlowerItem pairs under tag 4. ResSendFlowersList collects
 * these records.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name=@"ResSendFlower")]
  public class ResSendFlower : IExtensible
  {
    private EvalueInit _ID = new EvalueInit();
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
  
    /// <summary>
    /// costid and costnum are separate ints, and nothing in this class ties one to the other.
    /// </summary>
    private EvalueInit _costid = new EvalueInit();
    [ProtoMember(2, IsRequired = true, Name=@"costid", DataFormat = DataFormat.TwosComplement)]
    public int costid
    {
      get { return _costid.m_value; }
      set { _costid.m_value = value; }
    }
  
    private EvalueInit _costnum = new EvalueInit();
    [ProtoMember(3, IsRequired = true, Name=@"costnum", DataFormat = DataFormat.TwosComplement)]
    public int costnum
    {
      get { return _costnum.m_value; }
      set { _costnum.m_value = value; }
    }
    /// <summary>
    /// This getter-only list of FlowerItem can be empty. On read, protobuf-net appends each entry
    /// to this same instance.
    /// </summary>
    private readonly List<FlowerItem> _item = new List<FlowerItem>();
    [ProtoMember(4, Name=@"item", DataFormat = DataFormat.Default)]
    public List<FlowerItem> item
    {
      get { return _item; }
    }
  
    /// <summary>
    /// VIPneed and CharmValue are stored as given, and negative values are allowed by the type.
    /// </summary>
    private EvalueInit _VIPneed = new EvalueInit();
    [ProtoMember(5, IsRequired = true, Name=@"VIPneed", DataFormat = DataFormat.TwosComplement)]
    public int VIPneed
    {
      get { return _VIPneed.m_value; }
      set { _VIPneed.m_value = value; }
    }
  
    private EvalueInit _CharmValue = new EvalueInit();
    [ProtoMember(6, IsRequired = true, Name=@"CharmValue", DataFormat = DataFormat.TwosComplement)]
    public int CharmValue
    {
      get { return _CharmValue.m_value; }
      set { _CharmValue.m_value = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
