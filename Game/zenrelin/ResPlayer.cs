/*
 * Holds the base stats of one player character as read from protobuf data. These are an ID, a
 * value named exp, maximum HP, attack, two defenses, hit, dodge, crit, maximum anger and a
 * movement value. Each stat lives in its own EvalueInit, and the properties only read and write
 * its m_value. Tag 5 is not used by this contract, so any data carrying it lands in the extension
 * object instead of a property.
 */
namespace zenrelin {
    //玩家角色的基本信息
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResPlayer")]
    public class ResPlayer : global::ProtoBuf.IExtensible {
        //角色ID
        private EvalueInit _ID = new EvalueInit();
        /// <summary>
        /// TwosComplement writes the int as a plain varint, so a negative stat takes ten bytes on
        /// the wire while zero or a small positive value takes one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        //战斗力
        private EvalueInit _exp = new EvalueInit();
        /// <summary>
        /// Only tag number 2 identifies this field in binary data, so the property can be renamed
        /// without breaking stored data, but changing the tag would break it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp {
            get { return _exp.m_value; }
            set { _exp.m_value = value; }
        }
        //血量上限
        private EvalueInit _maxHP = new EvalueInit();
        /// <summary>
        /// Only the cap is stored; nothing in this class tracks current HP.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"maxHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxHP {
            get { return _maxHP.m_value; }
            set { _maxHP.m_value = value; }
        }
        //攻击力
        private EvalueInit _attack = new EvalueInit();
        /// <summary>
        /// Attack uses tag 4 and defense jumps to 6. Reusing tag 5 for a new member would make any
        /// existing data carrying tag 5 decode into that member.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attack {
            get { return _attack.m_value; }
            set { _attack.m_value = value; }
        }
        //物防
        private EvalueInit _defense = new EvalueInit();
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int defense {
            get { return _defense.m_value; }
            set { _defense.m_value = value; }
        }
        //魔防
        private EvalueInit _magicDefense = new EvalueInit();
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int magicDefense {
            get { return _magicDefense.m_value; }
            set { _magicDefense.m_value = value; }
        }
        //命中
        private EvalueInit _hit = new EvalueInit();
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hit {
            get { return _hit.m_value; }
            set { _hit.m_value = value; }
        }
        //闪避
        private EvalueInit _dodge = new EvalueInit();
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dodge {
            get { return _dodge.m_value; }
            set { _dodge.m_value = value; }
        }
        //暴击
        private EvalueInit _crit = new EvalueInit();
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int crit {
            get { return _crit.m_value; }
            set { _crit.m_value = value; }
        }
        //怒气上限
        private EvalueInit _maxanger = new EvalueInit();
        /// <summary>
        /// Only the maximum is stored here; this class has no current anger value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"maxanger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxanger {
            get { return _maxanger.m_value; }
            set { _maxanger.m_value = value; }
        }
        //移动值 
        private EvalueInit _moveSpeed = new EvalueInit();
        /// <summary>
        /// The value is stored as an integer with no unit conversion in this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"moveSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int moveSpeed {
            get { return _moveSpeed.m_value; }
            set { _moveSpeed.m_value = value; }
        }
        
        /// <summary>
        /// Unknown tags, including 5, are kept here so they are written back out on
        /// re-serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
