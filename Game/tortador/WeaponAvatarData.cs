/*
 * Defines the weapon-avatar messages, built from two small pairs: WeaponAvatarTypeLevelPair holds
 * type and level, and WeaponAvatarLevelTimePair holds level and time. WeaponAvatarLimit groups a
 * type with a list of level-time pairs. SCWeaponAvatarDataRsp combines three lists: free and use
 * of type-level pairs, and limit of WeaponAvatarLimit entries. SCWeaponAvatarSetRsp carries only a
 * use list, and SCWeaponAvatarChangePush sends a single type, level and time as flat fields. Every
 * scalar field is a required varint, and every list is read-only and created with its instance.
 */
namespace tortador
{
	using System;
    using ProtoBuf;
    using System.Collections.Generic;

    [Serializable, ProtoContract(Name = @"WeaponAvatarTypeLevelPair")]
    public class WeaponAvatarTypeLevelPair : IExtensible {
        private int _type;
        private int _level;
        private IExtension extensionObject;
        public WeaponAvatarTypeLevelPair() { }

        /// <summary>
        /// type is at tag 1 and level at tag 2, so type 2 with level 5 encodes as 08 02 10 05;
        /// nested in a list, this pair gets a key and length prefix around those four bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type {
            get { return _type; }
            set { _type = value; }
        }
        [ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public int level {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// Returns the stored extension and creates it only when asked; unknown fields read into it
        /// are written back on the next serialization.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"WeaponAvatarLevelTimePair")]
    public class WeaponAvatarLevelTimePair : IExtensible {
        private int _level;
        private int _time;
        private IExtension extensionObject;
        public WeaponAvatarLevelTimePair() { }

        [ProtoMember(1, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public int level {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// time uses the same varint encoding as the other ints, and because the field is required,
        /// a value of 0 is still written as 10 00.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        public int time {
            get { return _time; }
            set { _time = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"WeaponAvatarLimit")]
    public class WeaponAvatarLimit : IExtensible {
        private int _type;
        private IExtension extensionObject;
        /// <summary>
        /// A nested list of level-time pairs, so a limit of type 1 with one pair of level 2 and
        /// time 30 encodes as 08 01 12 04 08 02 10 1E.
        /// </summary>
        private readonly List<tortador.WeaponAvatarLevelTimePair> _list = new List<tortador.WeaponAvatarLevelTimePair>();
        public WeaponAvatarLimit() { }

        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type {
            get { return _type; }
            set { _type = value; }
        }
        [ProtoMember(2, DataFormat = DataFormat.Default, Name = @"list")]
        public List<tortador.WeaponAvatarLevelTimePair> list {
            get { return _list; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"SCWeaponAvatarDataRsp")]
    public class SCWeaponAvatarDataRsp : IExtensible {
        private IExtension extensionObject;
        /// <summary>
        /// free and use share an element type but sit at tags 1 and 3, so a decoder keeps them
        /// apart only by tag; limit sits between them at tag 2.
        /// </summary>
        private readonly List<tortador.WeaponAvatarTypeLevelPair> _free = new List<tortador.WeaponAvatarTypeLevelPair>();
        private readonly List<tortador.WeaponAvatarLimit> _limit = new List<tortador.WeaponAvatarLimit>();
        private readonly List<tortador.WeaponAvatarTypeLevelPair> _use = new List<tortador.WeaponAvatarTypeLevelPair>();
        [ProtoMember(1, DataFormat = DataFormat.Default, Name = @"free")]
        public List<tortador.WeaponAvatarTypeLevelPair> free {
            get { return _free; }
        }
        [ProtoMember(2, DataFormat = DataFormat.Default, Name = @"limit")]
        public List<tortador.WeaponAvatarLimit> limit {
            get { return _limit; }
        }
        [ProtoMember(3, DataFormat = DataFormat.Default, Name = @"use")]
        public List<tortador.WeaponAvatarTypeLevelPair> use {
            get { return _use; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"SCWeaponAvatarSetRsp")]
    public class SCWeaponAvatarSetRsp : IExtensible {
        private IExtension extensionObject;
        /// <summary>
        /// The use list sits at tag 1 here but at tag 3 in SCWeaponAvatarDataRsp, so the same
        /// elements land at different tags in the two messages.
        /// </summary>
        private readonly List<tortador.WeaponAvatarTypeLevelPair> _use = new List<tortador.WeaponAvatarTypeLevelPair>();
        [ProtoMember(1, DataFormat = DataFormat.Default, Name = @"use")]
        public List<tortador.WeaponAvatarTypeLevelPair> use {
            get { return _use; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"SCWeaponAvatarChangePush")]
    public class SCWeaponAvatarChangePush : IExtensible {
        /// <summary>
        /// Carries type, level and time as flat fields rather than nesting a WeaponAvatarLimit, so
        /// one push holds one type at one level.
        /// </summary>
        private int _type;
        private int _level;
        private int _time;
        private IExtension extensionObject;
        public SCWeaponAvatarChangePush() { }

        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type {
            get { return _type; }
            set { _type = value; }
        }
        [ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public int level {
            get { return _level; }
            set { _level = value; }
        }
        [ProtoMember(3, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        public int time {
            get { return _time; }
            set { _time = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
