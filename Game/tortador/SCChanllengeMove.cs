/*
 * Mirrors CSChanllengeMove, using the same tags 1 to 4 for state, posNow, speed and speedbonus,
 * and adds a required long rid at tag 100. Every member is required, so each is written even when
 * it is zero.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SCChanllengeMove")]
  public class SCChanllengeMove : ProtoBuf.IExtensible
  {

    /// <summary>
    /// As in SCChanllengeInput, tag 100 costs a two-byte key. The value is a varint, so a rid of 0
    /// adds three bytes in all.
    /// </summary>
    private long _rid;
    [global::ProtoBuf.ProtoMember(100, IsRequired = true, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    private int _state;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }

    private Possition _posNow;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"posNow", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Possition posNow
    {
      get { return _posNow; }
      set { _posNow = value; }
    }

    private float _speed;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float speed
    {
      get { return _speed; }
      set { _speed = value; }
    }

    private float _speedbonus;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"speedbonus", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float speedbonus
    {
      get { return _speedbonus; }
      set { _speedbonus = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
