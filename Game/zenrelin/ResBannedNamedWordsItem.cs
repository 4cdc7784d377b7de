/*
 * Protobuf-net contracts for a banned-word table. Each row is an int ID and a content string, and
 * the list type wraps all rows as repeated field 1, so a whole table is read as one message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name="ResBannedNamedWordsItem")]
  public class ResBannedNamedWordsItem : IExtensible
  {

    private EvalueInit _ID = new EvalueInit();
    [ProtoMember(1, IsRequired = true, Name="ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get{ return _ID.m_value;}
      set { _ID.m_value = value;}
    }

    private string _content;
    [ProtoMember(2, IsRequired = true, Name="content", DataFormat = DataFormat.Default)]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    /// <summary>
    /// Holds fields the contract does not know, so they survive when the message is written back
    /// out.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [Serializable, ProtoContract(Name="ResBannedNamedWordsList")]
  public class ResBannedNamedWordsList : IExtensible
  {

    /// <summary>
    /// Has no setter. Protobuf-net fills a repeated field by adding to the instance the getter
    /// returns, so this list is never null and an absent field leaves it empty.
    /// </summary>
    private readonly List<ResBannedNamedWordsItem> _list = new List<ResBannedNamedWordsItem>();
    [ProtoMember(1, Name="list", DataFormat = DataFormat.Default)]
    public List<ResBannedNamedWordsItem> list
    {
      get { return _list; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
