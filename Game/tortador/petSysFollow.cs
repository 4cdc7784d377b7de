/*
 * Holds a pair of required ints, sys_id under tag 1 and pet_id under tag 2, both written even when
 * 0. PetsInfo lists these under its tag 4, each as a nested message.
 */
namespace tortador
{
    using ProtoBuf;
    using System;

    /// <summary>
    /// 
    /// petSysFollow
    /// </summary>
    [Serializable, ProtoContract(Name="petSysFollow")]
    public class petSysFollow : IExtensible
    {
        /// <summary>
        /// Both fields are required, so each pair on the wire carries two explicit values with no
        /// defaults to fill in.
        /// </summary>
        private int _sys_id;
        private int _pet_id;
        private IExtension extensionObject;

        ///<summary>
        //get or set sys_id
        ///</summary>
        [ProtoMember(1, IsRequired=true, Name="sys_id", DataFormat=DataFormat.TwosComplement)]
        public int sys_id
        {
            get
            {
              return this._sys_id;
            }
            set
            {
                this._sys_id = value;
            }
        }

        ///<summary>
        //get or set pet_id
        ///</summary>
        [ProtoMember(2, IsRequired=true, Name="pet_id", DataFormat=DataFormat.TwosComplement)]
        public int pet_id
        {
            get
            {
              return this._pet_id;
            }
            set
            {
                this._pet_id = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
