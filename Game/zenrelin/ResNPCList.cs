/*
 * Defines a top-level container holding a repeated list of ResNPC records under tag 1, which
 * protobuf-net fills in place on read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name=@"ResNPCList")]
  public class ResNPCList : IExtensible
  {
    private readonly List<ResNPC> _list = new List<ResNPC>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<ResNPC> list
    {
      get { return _list; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
