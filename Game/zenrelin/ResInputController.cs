/*
 * Protobuf-net contracts for input controller rows. Each ResInputController has an int ID, a list
 * of key strings, a windowname string and a list of btnname strings. ResInputControllerConfigList
 * carries the rows as repeated field 1. Only ID goes through an EvalueInit; the strings are plain
 * fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name="ResInputController")]
  public class ResInputController : IExtensible
  {

    private EvalueInit _ID = new EvalueInit();
    [ProtoMember(1, IsRequired = true, Name="ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get{ return _ID.m_value;}
      set { _ID.m_value = value;}
    }

    /// <summary>
    /// A repeated string field with only a getter. Reading adds to it, and an absent field leaves
    /// it empty rather than null.
    /// </summary>
    private readonly List<string> _key = new List<string>();
    [ProtoMember(2, Name="key", DataFormat = DataFormat.Default)]
    public List<string> key
    {
      get { return _key; }
    }

    private string _windowname;
    [ProtoMember(3, IsRequired = true, Name="windowname", DataFormat = DataFormat.Default)]
    public string windowname
    {
      get { return _windowname; }
      set { _windowname = value; }
    }

    /// <summary>
    /// A separate repeated field from key. Nothing in this class checks that it has as many entries
    /// as key does.
    /// </summary>
    private readonly List<string> _btnname = new List<string>();
    [ProtoMember(4, Name="btnname", DataFormat = DataFormat.Default)]
    public List<string> btnname
    {
      get { return _btnname; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [Serializable, ProtoContract(Name="ResInputControllerConfigList")]
  public class ResInputControllerConfigList : IExtensible
  {

    private readonly List<ResInputController> _list = new List<ResInputController>();
    [ProtoMember(1, Name="list", DataFormat = DataFormat.Default)]
    public List<ResInputController> list
    {
      get { return _list; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
