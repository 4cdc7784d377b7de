/*
 * Describes one pet as a protobuf-net message: six required scalars (petID, name, level, exp,
 * fight, starlevel) as tags 1 to 6, an optional is_rename flag as tag 9, and repeated fields as
 * tags 7, 8, 10 and 11. The repeated fields hold plain integers or PetAttribute, Equiped and
 * UpgradeMsg messages, each nested message written inside this one. PetsInfo keeps a list of
 * these, so this type also travels inside that larger message.
 */
namespace tortador
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// 
    /// PetInfo
    /// </summary>
    [Serializable, ProtoContract(Name="PetInfo")]
    public class PetInfo : IExtensible
    {
        /// <summary>
        /// Each list is readonly and created with the object, so the getters never return null;
        /// protobuf-net adds decoded elements to these same lists, and deserializing into an
        /// instance that already holds data appends rather than replaces.
        /// </summary>
        private readonly List<int> _skills = new List<int>();
        private readonly List<PetAttribute> _attributes = new List<PetAttribute>();
        private readonly List<Equiped> _equiped = new List<Equiped>();
        private readonly List<UpgradeMsg> _upgrade_msg = new List<UpgradeMsg>();
        private int _petID;
        /// <summary>
        /// The only scalar field that is a reference, so unlike the int fields it starts out null
        /// rather than 0 until a value is set or read.
        /// </summary>
        private string _name;
        private int _level;
        private int _exp;
        private int _fight;
        private int _starlevel;
        /// <summary>
        /// Optional with default false: protobuf-net writes tag 9 only when it is true, and a
        /// missing tag reads back as false.
        /// </summary>
        private bool _is_rename;
        private IExtension extensionObject;

        ///<summary>
        //get or set petID
        ///</summary>
        [ProtoMember(1, IsRequired=true, Name="petID", DataFormat=DataFormat.TwosComplement)]
        public int petID
        {
            get
            {
              return this._petID;
            }
            set
            {
                this._petID = value;
            }
        }

        ///<summary>
        //get or set name
        ///</summary>
        [ProtoMember(2, IsRequired=true, Name="name", DataFormat=DataFormat.Default)]
        public string name
        {
            get
            {
              return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        ///<summary>
        //get or set level
        ///</summary>
        [ProtoMember(3, IsRequired=true, Name="level", DataFormat=DataFormat.TwosComplement)]
        public int level
        {
            get
            {
              return this._level;
            }
            set
            {
                this._level = value;
            }
        }

        ///<summary>
        //get or set exp
        ///</summary>
        [ProtoMember(4, IsRequired=true, Name="exp", DataFormat=DataFormat.TwosComplement)]
        public int exp
        {
            get
            {
              return this._exp;
            }
            set
            {
                this._exp = value;
            }
        }

        ///<summary>
        //get or set fight
        ///</summary>
        [ProtoMember(5, IsRequired=true, Name="fight", DataFormat=DataFormat.TwosComplement)]
        public int fight
        {
            get
            {
              return this._fight;
            }
            set
            {
                this._fight = value;
            }
        }

        ///<summary>
        //get or set starlevel
        ///</summary>
        [ProtoMember(6, IsRequired=true, Name="starlevel", DataFormat=DataFormat.TwosComplement)]
        public int starlevel
        {
            get
            {
              return this._starlevel;
            }
            set
            {
                this._starlevel = value;
            }
        }

        ///<summary>
        //get skills
        ///</summary>
        [ProtoMember(7, Name="skills", DataFormat=DataFormat.TwosComplement)]
        public List<int> skills
        {
            // Tag 7 is not marked packed, so each skill integer goes out as its own tagged varint,
            // in list order.
            get
            {
                return this._skills;
            }
        }

        ///<summary>
        //get attributes
        ///</summary>
        [ProtoMember(8, Name="attributes", DataFormat=DataFormat.Default)]
        public List<PetAttribute> attributes
        {
            // Each PetAttribute is written as a nested length-prefixed message under tag 8, one
            // per element, in list order.
            get
            {
                return this._attributes;
            }
        }

        ///<summary>
        //get or set is_rename
        ///</summary>
        [ProtoMember(9, IsRequired=false, Name="is_rename", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool is_rename
        {
            // Tag 9 sits between the list tags 8 and 10; tag numbers need only be unique, not
            // follow declaration order.
            get
            {
              return this._is_rename;
            }
            set
            {
                this._is_rename = value;
            }
        }

        ///<summary>
        //get equiped
        ///</summary>
        [ProtoMember(10, Name="equiped", DataFormat=DataFormat.Default)]
        public List<Equiped> equiped
        {
            get
            {
                return this._equiped;
            }
        }

        ///<summary>
        //get upgrade_msg
        ///</summary>
        [ProtoMember(11, Name="upgrade_msg", DataFormat=DataFormat.Default)]
        public List<UpgradeMsg> upgrade_msg
        {
            get
            {
                return this._upgrade_msg;
            }
        }

        /// <summary>
        /// Stores tags outside this contract that a peer sends, so they are kept through a read and
        /// rewrite.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
