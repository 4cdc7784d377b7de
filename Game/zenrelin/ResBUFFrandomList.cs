/*
 * Defines a top-level container whose only member is a repeated list of BUFFrandom entries under
 * tag 1; when the list is empty, nothing is written for that field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name=@"ResBUFFrandomList")]
  public class ResBUFFrandomList : IExtensible
  {
    private readonly List<BUFFrandom> _list = new List<BUFFrandom>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<BUFFrandom> list
    {
      get { return _list; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
