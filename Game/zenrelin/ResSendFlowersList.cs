/*
 * Defines a top-level container holding a repeated list of ResSendFlower records under tag 1; an
 * empty list writes no bytes for that field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name=@"ResSendFlowersList")]
  public class ResSendFlowersList : IExtensible
  {
    private readonly List<ResSendFlower> _list = new List<ResSendFlower>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<ResSendFlower> list
    {
      get { return _list; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
