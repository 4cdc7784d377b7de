/*
 * Protobuf-net contracts for a table of function switches. Each ResFunctionSwitch row has an int
 * ID, a text string and an int IsOpen value, and ResFunctionSwitchList carries the rows as
 * repeated field 1. The list type is declared first, which has no effect, since protobuf-net
 * resolves types by contract.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name="ResFunctionSwitchList")]
  public class ResFunctionSwitchList : IExtensible
  {

    /// <summary>
    /// Getter-only, so reading appends rows to this list, and it is never null.
    /// </summary>
    private readonly List<ResFunctionSwitch> _list = new List<ResFunctionSwitch>();
    [ProtoMember(1,Name="list",DataFormat = DataFormat.Default)]
    public List<ResFunctionSwitch> list
    {
      get { return _list; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  [Serializable, ProtoContract(Name="ResFunctionSwitch")]
  public class ResFunctionSwitch : IExtensible
  {

    private EvalueInit _ID = new EvalueInit();
    [ProtoMember(1, IsRequired = true, Name="ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get{ return _ID.m_value;}
      set { _ID.m_value = value;}
    }

    private string _text;
    [ProtoMember(2, IsRequired = true, Name="text", DataFormat = DataFormat.Default)]
    public string text
    {
      get { return _text; }
      set { _text = value; }
    }

    /// <summary>
    /// An int rather than a bool, held in EvalueInit like the other numbers. Nothing here restricts
    /// it to 0 or 1.
    /// </summary>
    private EvalueInit _IsOpen = new EvalueInit();
    [ProtoMember(3, IsRequired = true,Name="IsOpen", DataFormat = DataFormat.TwosComplement)]
    public int IsOpen
    {
      get{ return _IsOpen.m_value;}
      set { _IsOpen.m_value = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
