/*
 * Declares protobuf-net contracts for three types: a list wrapper over ResHorseChange rows, a
 * composite key ResHourseWeaponID, and ResHorseWeapon rows. The key is made of weaponSet, horseID
 * and horseAdv. Each ResHorseWeapon row pairs that key with six float values, Px, Py, Pz, Rx, Ry
 * and Rz. The key overrides GetHashCode and Equals, so two instances with the same three values
 * count as the same key in hash-based collections. The rows and their list wrappers are filled by
 * the serializer.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace zenrelin
{
    [Serializable, ProtoContract(Name = @"ResHorseChangeList")]
    public class ResHorseChangeList : IExtensible
    {

      private readonly global::System.Collections.Generic.List<ResHorseChange> _list = new global::System.Collections.Generic.List<ResHorseChange>();
      [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
      public List<ResHorseChange> list
      {
          get { return _list; }
      }

      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name = @"ResHourseWeaponID")]
    public class ResHourseWeaponID : IExtensible
    {
      private EvalueInit _weaponSet = new EvalueInit();
      [ProtoMember(1, IsRequired = true, Name = @"weaponSet", DataFormat = DataFormat.TwosComplement)]
      public int weaponSet
      {
          get { return _weaponSet.m_value; }
          set { _weaponSet.m_value = value; }
      }
      private EvalueInit _horseID = new EvalueInit();
      [ProtoMember(2, IsRequired = true, Name = @"horseID", DataFormat = DataFormat.TwosComplement)]
      public int horseID
      {
          get { return _horseID.m_value; }
          set { _horseID.m_value = value; }
      }
      private EvalueInit _horseAdv = new EvalueInit();
      [ProtoMember(3, IsRequired = true, Name = @"horseAdv", DataFormat = DataFormat.TwosComplement)]
      public int horseAdv
      {
          get { return _horseAdv.m_value; }
          set { _horseAdv.m_value = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// The parameterless constructor lets protobuf-net create the key before setting its
        /// members. The three-argument one routes each value through the property setters and so
        /// into the EvalueInit holders.
        /// </summary>
        public ResHourseWeaponID() { }
        public ResHourseWeaponID(int _weaponSet, int _hourseID, int _horseAdv ) { weaponSet = _weaponSet; horseID = _hourseID; horseAdv = _horseAdv; }
        /// <summary>
        /// Packs the three values into one number: for example, weaponSet 2, horseID 5 and horseAdv
        /// 3 give 20000 + 500 + 3 = 20503. Values of 100 or more in horseID or horseAdv overlap
        /// neighbouring digits, so distinct keys can share a hash, and Equals then tells them
        /// apart.
        /// </summary>
        public override int GetHashCode()
        {
            return weaponSet * 10000 + horseID * 100 + horseAdv;
        }
        /// <summary>
        /// Compares the three members one by one; the object overload below ends here once its
        /// checks pass.
        /// </summary>
        public bool Equals(ResHourseWeaponID obj)
        {
            return obj.weaponSet == weaponSet && obj.horseID == horseID && obj.horseAdv == horseAdv;
        }
        /// <summary>
        /// Returns false for null or for any object that is not a ResHourseWeaponID, so only keys
        /// of this type can compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            ResHourseWeaponID ownObj = (obj as ResHourseWeaponID);
            if (ownObj == null)
            {
                return false;
            }
            return Equals(ownObj);
        }
    }
    [Serializable, ProtoContract(Name = @"ResHorseWeapon")]
    public class ResHorseWeapon : IExtensible
    {
      /// <summary>
      /// ID is a nested message with no default instance, so it stays null until assigned or read.
      /// </summary>
      private ResHourseWeaponID _ID;
      [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.Default)]
      public ResHourseWeaponID ID
      {
          get { return _ID; }
          set { _ID = value; }
      }
      
      /// <summary>
      /// Each of the six floats uses FixedSize and so is stored as four bytes in IEEE 754 form.
      /// </summary>
      private EvalueFloat _Px = new EvalueFloat();
      [ProtoMember(2, IsRequired = true, Name = @"Px", DataFormat = DataFormat.FixedSize)]
      public float Px
      {
          get { return _Px.m_value; }
          set { _Px.m_value = value; }
      }
      private EvalueFloat _Py = new EvalueFloat();
      [ProtoMember(3, IsRequired = true, Name = @"Py", DataFormat = DataFormat.FixedSize)]
      public float Py
      {
          get { return _Py.m_value; }
          set { _Py.m_value = value; }
      }
      private EvalueFloat _Pz = new EvalueFloat();
      [ProtoMember(4, IsRequired = true, Name = @"Pz", DataFormat = DataFormat.FixedSize)]
      public float Pz
      {
          get { return _Pz.m_value; }
          set { _Pz.m_value = value; }
      }
      private EvalueFloat _Rx = new EvalueFloat();
      [ProtoMember(5, IsRequired = true, Name = @"Rx", DataFormat = DataFormat.FixedSize)]
      public float Rx
      {
          get { return _Rx.m_value; }
          set { _Rx.m_value = value; }
      }
      private EvalueFloat _Ry = new EvalueFloat();
      [ProtoMember(6, IsRequired = true, Name = @"Ry", DataFormat = DataFormat.FixedSize)]
      public float Ry
      {
          get { return _Ry.m_value; }
          set { _Ry.m_value = value; }
      }
      private EvalueFloat _Rz = new EvalueFloat();
      [ProtoMember(7, IsRequired = true, Name = @"Rz", DataFormat = DataFormat.FixedSize)]
      public float Rz
      {
          get { return _Rz.m_value; }
          set { _Rz.m_value = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name = @"ResHorseWeaponList")]
    public class ResHorseWeaponList : IExtensible
    {

      /// <summary>
      /// Rows are added to this readonly list in data order; nothing here indexes them by their
      /// ResHourseWeaponID key.
      /// </summary>
      private readonly global::System.Collections.Generic.List<ResHorseWeapon> _list = new global::System.Collections.Generic.List<ResHorseWeapon>();
      [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
      public List<ResHorseWeapon> list
      {
          get { return _list; }
      }

      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
