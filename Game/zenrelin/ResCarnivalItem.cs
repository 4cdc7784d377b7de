/*
 * Protobuf-net row with twelve fields. Seven are integers in EvalueInit wrappers (ID, speed, wave,
 * frequency, priority, size, wavetime), four are strings held directly (boom, shoot, prefabName,
 * sound), and one is a repeated hp list of ResCarnivalHP entries. Every scalar is marked required,
 * so the integers are written even when zero; the hp list is not required. ResCarnivalItemList
 * gathers rows of this type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace zenrelin
{
    [Serializable, ProtoContract(Name = @"ResCarnivalItem")]
    public class ResCarnivalItem : IExtensible
    {
        private EvalueInit _ID = new EvalueInit();
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        /// <summary>
        /// Read-only list created with the object. Protobuf-net appends each incoming hp entry to
        /// it, and entries stay in wire order. Callers edit it in place with Clear and Add.
        /// </summary>
        private readonly List<ResCarnivalHP> _hp = new List<ResCarnivalHP>();
        [ProtoMember(2, Name = @"hp", DataFormat = DataFormat.Default)]
        public List<ResCarnivalHP> hp
        {
            get { return _hp; }
        }

        private EvalueInit _speed = new EvalueInit();
        [ProtoMember(3, IsRequired = true, Name = @"speed", DataFormat = DataFormat.TwosComplement)]
        public int speed
        {
            get { return _speed.m_value; }
            set { _speed.m_value = value; }
        }

        private EvalueInit _wave = new EvalueInit();
        [ProtoMember(4, IsRequired = true, Name = @"wave", DataFormat = DataFormat.TwosComplement)]
        public int wave
        {
            get { return _wave.m_value; }
            set { _wave.m_value = value; }
        }

        private EvalueInit _frequency = new EvalueInit();
        [ProtoMember(5, IsRequired = true, Name = @"frequency", DataFormat = DataFormat.TwosComplement)]
        public int frequency
        {
            get { return _frequency.m_value; }
            set { _frequency.m_value = value; }
        }

        /// <summary>
        /// The string fields start as null, not empty. Code that reads boom, shoot, prefabName or
        /// sound before a load or assignment gets null.
        /// </summary>
        private string _boom;
        [ProtoMember(6, IsRequired = true, Name = @"boom", DataFormat = DataFormat.Default)]
        public string boom
        {
            get { return _boom; }
            set { _boom = value; }
        }

        private string _shoot;
        [ProtoMember(7, IsRequired = true, Name = @"shoot", DataFormat = DataFormat.Default)]
        public string shoot
        {
            get { return _shoot; }
            set { _shoot = value; }
        }

        private string _prefabName;
        [ProtoMember(8, IsRequired = true, Name = @"prefabName", DataFormat = DataFormat.Default)]
        public string prefabName
        {
            get { return _prefabName; }
            set { _prefabName = value; }
        }

        private EvalueInit _priority = new EvalueInit();
        [ProtoMember(9, IsRequired = true, Name = @"priority", DataFormat = DataFormat.TwosComplement)]
        public int priority
        {
            get { return _priority.m_value; }
            set { _priority.m_value = value; }
        }

        private EvalueInit _size = new EvalueInit();
        [ProtoMember(10, IsRequired = true, Name = @"size", DataFormat = DataFormat.TwosComplement)]
        public int size
        {
            get { return _size.m_value; }
            set { _size.m_value = value; }
        }

        private EvalueInit _wavetime = new EvalueInit();
        [ProtoMember(11, IsRequired = true, Name = @"wavetime", DataFormat = DataFormat.TwosComplement)]
        public int wavetime
        {
            get { return _wavetime.m_value; }
            set { _wavetime.m_value = value; }
        }

        private string _sound;
        [ProtoMember(12, IsRequired = true, Name = @"sound", DataFormat = DataFormat.Default)]
        public string sound
        {
            get { return _sound; }
            set { _sound = value; }
        }
        private IExtension extensionObject;

        /// <summary>
        /// Hands protobuf-net the storage for fields this class does not declare, creating it on
        /// demand when createIfMissing is true, so those fields survive a read and re-write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
