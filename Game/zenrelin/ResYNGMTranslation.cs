/*
 * Protobuf-net contracts for translation rows. Each ResYNGMTranslation has an int ID and five
 * required strings, ch, kr, yn, jp and en, under tags 2 to 6. ResYNGMTranslationList carries the
 * rows as repeated field 1. Only the ID is held in an EvalueInit.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name="ResYNGMTranslation")]
  public class ResYNGMTranslation : IExtensible
  {

    private EvalueInit _ID = new EvalueInit();
    [ProtoMember(1, IsRequired = true, Name="ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get{ return _ID.m_value;}
      set { _ID.m_value = value;}
    }

    /// <summary>
    /// Each text column is a plain string that stays null until set or read. IsRequired marks it to
    /// be written every time.
    /// </summary>
    private string _ch;
    [ProtoMember(2, IsRequired = true, Name="ch", DataFormat = DataFormat.Default)]
    public string ch
    {
      get { return _ch; }
      set { _ch = value; }
    }

    private string _kr;
    [ProtoMember(3, IsRequired = true, Name="kr", DataFormat = DataFormat.Default)]
    public string kr
    {
      get { return _kr; }
      set { _kr = value; }
    }

    private string _yn;
    [ProtoMember(4, IsRequired = true, Name="yn", DataFormat = DataFormat.Default)]
    public string yn
    {
      get { return _yn; }
      set { _yn = value; }
    }

    private string _jp;
    [ProtoMember(5, IsRequired = true, Name="jp", DataFormat = DataFormat.Default)]
    public string jp
    {
      get { return _jp; }
      set { _jp = value; }
    }

    private string _en;
    [ProtoMember(6, IsRequired = true, Name="en", DataFormat = DataFormat.Default)]
    public string en
    {
      get { return _en; }
      set { _en = value; }
    }
    /// <summary>
    /// Keeps unknown tags from incoming data, so they are not lost if the row is serialized again.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [Serializable, ProtoContract(Name="ResYNGMTranslationList")]
  public class ResYNGMTranslationList : IExtensible
  {

    /// <summary>
    /// All rows arrive in this one list. It has no setter, so protobuf-net fills it by adding to
    /// this instance.
    /// </summary>
    private readonly List<ResYNGMTranslation> _list = new List<ResYNGMTranslation>();
    [ProtoMember(1, Name="list", DataFormat = DataFormat.Default)]
    public List<ResYNGMTranslation> list
    {
      get { return _list; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
