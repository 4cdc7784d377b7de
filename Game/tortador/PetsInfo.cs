/*
 * Wraps a whole set of pets as one protobuf-net message: an optional follow_pet as tag 1, a
 * required total_fight as tag 2, the pets as repeated PetInfo messages under tag 3 and
 * petSysFollow pairs under tag 4. Each PetInfo and petSysFollow is written as its own nested
 * message, so the totals and the lists are read together in one decode.
 */
namespace tortador
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// 
    /// PetsInfo
    /// </summary>
    [Serializable, ProtoContract(Name="PetsInfo")]
    public class PetsInfo : IExtensible
    {
        /// <summary>
        /// Readonly lists, never null; a decode adds to them, so reusing an instance appends to
        /// earlier entries.
        /// </summary>
        private readonly List<PetInfo> _pets = new List<PetInfo>();
        private readonly List<petSysFollow> _sys_follow = new List<petSysFollow>();
        /// <summary>
        /// With DefaultValue 0, a follow_pet of 0 is not written and an absent tag 1 leaves it at
        /// 0.
        /// </summary>
        private int _follow_pet;
        private int _total_fight;
        private IExtension extensionObject;

        ///<summary>
        //get or set follow_pet
        ///</summary>
        [ProtoMember(1, IsRequired=false, Name="follow_pet", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int follow_pet
        {
            get
            {
              return this._follow_pet;
            }
            set
            {
                this._follow_pet = value;
            }
        }

        ///<summary>
        //get or set total_fight
        ///</summary>
        [ProtoMember(2, IsRequired=true, Name="total_fight", DataFormat=DataFormat.TwosComplement)]
        public int total_fight
        {
            get
            {
              return this._total_fight;
            }
            set
            {
                this._total_fight = value;
            }
        }

        ///<summary>
        //get pets
        ///</summary>
        [ProtoMember(3, Name="pets", DataFormat=DataFormat.Default)]
        public List<PetInfo> pets
        {
            get
            {
                return this._pets;
            }
        }

        ///<summary>
        //get sys_follow
        ///</summary>
        [ProtoMember(4, Name="sys_follow", DataFormat=DataFormat.Default)]
        public List<petSysFollow> sys_follow
        {
            get
            {
                return this._sys_follow;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
