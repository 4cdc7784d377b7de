/*
 * Defines a protobuf position record. x, y and z are required floats, while dx, dy, dz, dw, dir
 * and isSafe are optional and left off the wire at zero. The record is nested as posNow in the
 * move and input messages, so its size adds to each of them. With every optional field at zero,
 * the smallest encoding is 15 bytes: three fixed 4-byte floats, each behind a one-byte key.
 */
using System;
using ProtoBuf;

namespace tortador
{
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"Possition")]
  public class Possition : ProtoBuf.IExtensible
  {
    
    private float _x;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float x
    {
      get { return _x; }
      set { _x = value; }
    }

    private float _y;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float y
    {
      get { return _y; }
      set { _y = value; }
    }

    private float _z;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float z
    {
      get { return _z; }
      set { _z = value; }
    }

    /// <summary>
    /// A float field starts at 0f, which matches the DefaultValue. So an instance that was never
    /// read and one read without dx agree.
    /// </summary>
    private float _dx;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dx", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float dx
    {
      get { return _dx; }
      set { _dx = value; }
    }

    private float _dy;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dy", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float dy
    {
      get { return _dy; }
      set { _dy = value; }
    }

    private float _dz;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"dz", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float dz
    {
      get { return _dz; }
      set { _dz = value; }
    }

    private float _dw;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"dw", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float dw
    {
      get { return _dw; }
      set { _dw = value; }
    }

    /// <summary>
    /// dir and isSafe are ints, so they encode as varints rather than as fixed four-byte values.
    /// </summary>
    private int _dir;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"dir", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dir
    {
      get { return _dir; }
      set { _dir = value; }
    }

    private int _isSafe;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"isSafe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isSafe
    {
      get { return _isSafe; }
      set { _isSafe = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
