/*
 * Defines a top-level container holding a repeated list of ResRandomNameRule entries under tag 1,
 * which protobuf-net appends to the getter-only list on read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name=@"ResRandomNameRuleList")]
  public class ResRandomNameRuleList : IExtensible
  {
    private readonly List<ResRandomNameRule> _list = new List<ResRandomNameRule>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<ResRandomNameRule> list
    {
      get { return _list; }
    }

    private IExtension extensionObject; 
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
