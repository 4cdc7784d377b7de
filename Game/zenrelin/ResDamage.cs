/*
 * Describes one damage entry read from protobuf data. It holds hit effect and sound names, a
 * formula number with its coefficient sets, a body stiffness time and four ResHardRelatedShape
 * settings for the small, middle, large and PVP cases. It also holds a buff ID and a damage scope
 * type with two parameters. Every int is kept in its own EvalueInit and reached only through
 * m_value, and the coefficient sets sit in a get-only list of ResDamageCoef. Nothing here computes
 * damage; the values are only stored for other code to read.
 */
namespace zenrelin {
    //伤害公式基础信息
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResDamage")]
    public class ResDamage : global::ProtoBuf.IExtensible {
        //伤害公式表
        private EvalueInit _ID = new EvalueInit();
        /// <summary>
        /// Each int property forwards straight to its wrapper's m_value, so a freshly constructed
        /// entry reads whatever EvalueInit's constructor leaves there. Assigning a value changes
        /// the wrapper in place rather than replacing it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        //受击特效表现
        private string _Effect;
        /// <summary>
        /// Unlike the int fields, this string has no wrapper, so it starts null until it is set or
        /// deserialized.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Effect", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Effect {
            get { return _Effect; }
            set { _Effect = value; }
        }
        //受击声音
        private string _Sound;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Sound", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Sound {
            get { return _Sound; }
            set { _Sound = value; }
        }
        //伤害公式
        private EvalueInit _Formula = new EvalueInit();
        /// <summary>
        /// ResDamageCoef also carries a formula number, so entries in param can be matched against
        /// this value; this class itself does not link the two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Formula", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Formula {
            get { return _Formula.m_value; }
            set { _Formula.m_value = value; }
        }
        //伤害公式所需要的参数
        private readonly global::System.Collections.Generic.List<global::zenrelin.ResDamageCoef> _param = new global::System.Collections.Generic.List<global::zenrelin.ResDamageCoef>();
		/// <summary>
		/// This get-only list is filled in place on deserialization; it may hold any number of
		/// coefficient sets, including none.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, Name = @"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::zenrelin.ResDamageCoef> param {
            get { return _param; }
        }
        
        //PA攻击身体硬直时间 单位是帧，60帧 
        private EvalueInit _PABodyDamage = new EvalueInit();
        /// <summary>
        /// The value is kept as a raw int; no frame-to-time conversion happens in this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"PABodyDamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PABodyDamage {
            get { return _PABodyDamage.m_value; }
            set { _PABodyDamage.m_value = value; }
        }
        //小硬直作为攻击者时，硬直相关的配置
        private global::zenrelin.ResHardRelatedShape _small;
        /// <summary>
        /// The four shape members are reference types with no initializer, so each stays null until
        /// it is deserialized or assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"small", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::zenrelin.ResHardRelatedShape small {
            get { return _small; }
            set { _small = value; }
        }
        //中等硬直作为攻击者时，硬直相关的配置
        private global::zenrelin.ResHardRelatedShape _middle;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"middle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::zenrelin.ResHardRelatedShape middle {
            get { return _middle; }
            set { _middle = value; }
        }
        //大硬直作为攻击者时，硬直相关的配置
        private global::zenrelin.ResHardRelatedShape _large;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"large", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::zenrelin.ResHardRelatedShape large {
            get { return _large; }
            set { _large = value; }
        }
        //PVP时作为攻击者时，硬直相关的配置
        private global::zenrelin.ResHardRelatedShape _PVP;
        /// <summary>
        /// PVP uses the same ResHardRelatedShape type as the three size cases, so one reader can
        /// handle all four.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"PVP", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::zenrelin.ResHardRelatedShape PVP {
            get { return _PVP; }
            set { _PVP = value; }
        }
        //伤害附带BUFF
        private EvalueInit _BuffId = new EvalueInit();
        /// <summary>
        /// This is a single buff per damage entry, whereas ResSkillDisplay keeps its BuffId as a
        /// list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"BuffId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BuffId {
            get { return _BuffId.m_value; }
            set { _BuffId.m_value = value; }
        }
        //伤害范围类型
        private EvalueInit _DamageScopeType = new EvalueInit();
        /// <summary>
        /// The two scope parameters below are stored next to this type number, with no check here
        /// that they suit it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"DamageScopeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DamageScopeType {
            get { return _DamageScopeType.m_value; }
            set { _DamageScopeType.m_value = value; }
        }
        //伤害范围参数1
        private EvalueInit _DamageScopeParam1 = new EvalueInit();
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"DamageScopeParam1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DamageScopeParam1 {
            get { return _DamageScopeParam1.m_value; }
            set { _DamageScopeParam1.m_value = value; }
        }
        //伤害范围参数2
        private EvalueInit _DamageScopeParam2 = new EvalueInit();
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"DamageScopeParam2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DamageScopeParam2 {
            get { return _DamageScopeParam2.m_value; }
            set { _DamageScopeParam2.m_value = value; }
        }
        /// <summary>
        /// This holds unknown tags for round trips, and is created only when GetExtensionObject is
        /// asked with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
