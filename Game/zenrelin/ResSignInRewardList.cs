/*
 * Defines a top-level container holding a repeated list of ResSignInReward records under tag 1,
 * filled in place by protobuf-net on read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name=@"ResSignInRewardList")]
  public class ResSignInRewardList : IExtensible
  {
    private readonly List<ResSignInReward> _list = new List<ResSignInReward>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<ResSignInReward> list
    {
      get { return _list; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
