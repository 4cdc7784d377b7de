/*
 * Defines a top-level container holding a repeated list of ResWeaponAnim records under tag 1; an
 * empty list writes no bytes for that field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name=@"ResWeaponAnimList")]
  public class ResWeaponAnimList : IExtensible
  {
    private readonly List<ResWeaponAnim> _list = new List<ResWeaponAnim>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<ResWeaponAnim> list
    {
      get { return _list; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
