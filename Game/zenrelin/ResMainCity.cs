/*
 * Protobuf-net contracts mapping a string ID to an int city value, with ResMainCityList holding
 * the rows as repeated field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name="ResMainCity")]
  public class ResMainCity : IExtensible
  {

    /// <summary>
    /// Here the ID is a string rather than an int. It stays null until set or read.
    /// </summary>
    private string _ID;
    [ProtoMember(1,IsRequired = true, Name="ID", DataFormat = DataFormat.Default)]
    public string ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    /// <summary>
    /// The int goes through an EvalueInit's m_value.
    /// </summary>
    private EvalueInit _city = new EvalueInit();
    [ProtoMember(2, IsRequired = true, Name="city", DataFormat = DataFormat.TwosComplement)]
    public int city
    {
      get{ return _city.m_value;}
      set { _city.m_value = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [Serializable, ProtoContract(Name="ResMainCityList")]
  public class ResMainCityList : IExtensible
  {
    /// <summary>
    /// A getter-only list. Deserialization appends into this instance, so it is never null.
    /// </summary>
    private readonly List<ResMainCity> _list = new List<ResMainCity>();
    [ProtoMember(1, Name="list", DataFormat = DataFormat.Default)]
    public List<ResMainCity> list
    {
      get { return _list; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
