/*
 * Defines a protobuf message with an int state, a required Possition and two float speeds, all
 * marked required, so each is written even when it is zero.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"CSChanllengeMove")]
  public class CSChanllengeMove : ProtoBuf.IExtensible
  {
    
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

    /// <summary>
    /// FixedSize stores the float as four raw bytes, so with its one-byte key this field always
    /// costs five bytes, whatever its value.
    /// </summary>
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
