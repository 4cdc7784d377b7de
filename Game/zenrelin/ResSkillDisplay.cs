/*
 * Gathers everything one skill action plays out, as read from protobuf data. It holds an ID and
 * timing lists for stiffness, input windows and invulnerability, with PVP and KPVP variants of the
 * last. It also holds buff IDs and lists of effects, sounds, attacks, camera shakes, weapon
 * animations, disappearing objects, warnings, position moves, weapon switches and summons.
 * Bullet-time and camera-move settings are single objects. Object lists are get-only and filled in
 * place by protobuf-net, while each int list pairs a raw list with an EvalueListInt that its
 * getter builds lazily.
 */
namespace zenrelin {
    //技能动作
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResSkillDisplay")]
    public class ResSkillDisplay : global::ProtoBuf.IExtensible {
        //技能动作ID
        private EvalueInit _ID = new EvalueInit();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        //硬直时间含义：正数是多少秒后开始瞬间硬直，负数是多少秒后开始循环硬直（循环出刚被击到的动作）
        private readonly System.Collections.Generic.List<int> _HardTime = new System.Collections.Generic.List<int>();
        private EvalueListInt _HardTimeEvalue = new EvalueListInt();
        /// <summary>
        /// TwosComplement encodes each value as a plain varint, so a negative time such as -2 takes
        /// ten bytes while 2 takes one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"HardTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public System.Collections.Generic.List<int> HardTime {
            get {
                // When no times were read, the empty raw list itself is returned, so anything
                // added through it goes into _HardTime and is picked up by a later read.
                if(_HardTime.Count == 0){
                    return _HardTime;
                }
                // The wrapper is built from the raw list on the first read after it has items, for
                // example {3, -5}. Later reads return that same wrapper list and skip _HardTime
                // unless the wrapper's list has become empty.
                if(_HardTimeEvalue.m_value.Count == 0) {
                    _HardTimeEvalue = new EvalueListInt(_HardTime);
                }
                return _HardTimeEvalue.m_value;
            }
        }
        //输入窗口（多少秒后开启）
        private readonly System.Collections.Generic.List<int> _InputTime = new System.Collections.Generic.List<int>();
        private EvalueListInt _InputTimeEvalue = new EvalueListInt();
        [global::ProtoBuf.ProtoMember(3, Name = @"InputTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public System.Collections.Generic.List<int> InputTime {
            get {
                // This follows the same raw-list and wrapper pattern as HardTime, so changes to
                // _InputTime after the wrapper exists are not looked at again while the wrapper's
                // list has items.
                if(_InputTime.Count == 0){
                    return _InputTime;
                }
                if(_InputTimeEvalue.m_value.Count == 0) {
                    _InputTimeEvalue = new EvalueListInt(_InputTime);
                }
                return _InputTimeEvalue.m_value;
            }
        }
        //特效
        private readonly global::System.Collections.Generic.List<ResEffect> _Effect = new global::System.Collections.Generic.List<ResEffect>();
		/// <summary>
		/// Object lists like this one have no wrapper; the getter always returns the same list, so
		/// items added by callers are kept and serialized.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name = @"Effect", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResEffect> Effect {
            get { return _Effect; }
        }
        
        //音效
        private readonly global::System.Collections.Generic.List<ResSound> _Sound = new global::System.Collections.Generic.List<ResSound>();
		[global::ProtoBuf.ProtoMember(5, Name = @"Sound", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResSound> Sound {
            get { return _Sound; }
        }
        
        //伤害
        private readonly global::System.Collections.Generic.List<ResAttackInfo> _Attack = new global::System.Collections.Generic.List<ResAttackInfo>();
		/// <summary>
		/// One action may list several attack entries; they keep the order read from the data, and
		/// nothing here sorts them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, Name = @"Attack", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResAttackInfo> Attack {
            get { return _Attack; }
        }
        
        //镜头震动
        private readonly global::System.Collections.Generic.List<ResShakeCamera> _ShakeCamera = new global::System.Collections.Generic.List<ResShakeCamera>();
		[global::ProtoBuf.ProtoMember(7, Name = @"ShakeCamera", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResShakeCamera> ShakeCamera {
            get { return _ShakeCamera; }
        }
        
        //持续无敌时间
        private readonly System.Collections.Generic.List<int> _SuperArmorTime = new System.Collections.Generic.List<int>();
        private EvalueListInt _SuperArmorTimeEvalue = new EvalueListInt();
        /// <summary>
        /// This uses the same lazy wrapper pattern as HardTime. PVPSuperArmorTime and
        /// KPVPSuperArmorTime hold their own values and are not derived from this list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, Name = @"SuperArmorTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public System.Collections.Generic.List<int> SuperArmorTime {
            get {
                if(_SuperArmorTime.Count == 0){
                    return _SuperArmorTime;
                }
                if(_SuperArmorTimeEvalue.m_value.Count == 0) {
                    _SuperArmorTimeEvalue = new EvalueListInt(_SuperArmorTime);
                }
                return _SuperArmorTimeEvalue.m_value;
            }
        }
        
        //子弹时间
        private ResSkillDisplayBulletTime _BulletTime;
        /// <summary>
        /// BulletTime and CameraMove are single objects with no initializer, so each is null until
        /// it is deserialized or set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"BulletTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ResSkillDisplayBulletTime BulletTime {
            get { return _BulletTime; }
            set { _BulletTime = value; }
        }
        //镜头渐变移动
        private ResSkillDisplayCameraMove _CameraMove;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"CameraMove", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ResSkillDisplayCameraMove CameraMove {
            get { return _CameraMove; }
            set { _CameraMove = value; }
        }
        
        //角色武器动画
        private readonly global::System.Collections.Generic.List<ResSkillDisplayWeaponAnim> _WeaponAnim = new global::System.Collections.Generic.List<ResSkillDisplayWeaponAnim>();
		/// <summary>
		/// WeaponAnim (tag 11, ResSkillDisplayWeaponAnim) and WeaponAnims (tag 17,
		/// ResSkillWeaponAnims) are distinct members with different element types, so pick between
		/// them by type, not by their similar names.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, Name = @"WeaponAnim", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResSkillDisplayWeaponAnim> WeaponAnim {
            get { return _WeaponAnim; }
        }
        
        //子弹等物体消失
        private readonly global::System.Collections.Generic.List<ResSkillMeshDisappear> _MeshDisappear = new global::System.Collections.Generic.List<ResSkillMeshDisappear>();
		/// <summary>
		/// MeshDisappear and SceneDisappear use separate tags and element types, so either can be
		/// filled without the other.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, Name = @"MeshDisappear", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResSkillMeshDisappear> MeshDisappear {
            get { return _MeshDisappear; }
        }
        
        //场景物体消失
        private readonly global::System.Collections.Generic.List<ResSkillSceneDisappear> _SceneDisappear = new global::System.Collections.Generic.List<ResSkillSceneDisappear>();
		[global::ProtoBuf.ProtoMember(13, Name = @"SceneDisappear", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResSkillSceneDisappear> SceneDisappear {
            get { return _SceneDisappear; }
        }
        
        //角色获得buff
        private readonly System.Collections.Generic.List<int> _BuffId = new System.Collections.Generic.List<int>();
        /// <summary>
        /// Unlike ResDamage.BuffId, which is one int, this is a list that follows the raw-list and
        /// wrapper pattern of HardTime.
        /// </summary>
        private EvalueListInt _BuffIdEvalue = new EvalueListInt();
        [global::ProtoBuf.ProtoMember(14, Name = @"BuffId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public System.Collections.Generic.List<int> BuffId {
            get {
                if(_BuffId.Count == 0){
                    return _BuffId;
                }
                if(_BuffIdEvalue.m_value.Count == 0) {
                    _BuffIdEvalue = new EvalueListInt(_BuffId);
                }
                return _BuffIdEvalue.m_value;
            }
        }
        
        //震动提示
        private readonly global::System.Collections.Generic.List<ResSkillWarning> _Warning = new global::System.Collections.Generic.List<ResSkillWarning>();
		[global::ProtoBuf.ProtoMember(15, Name = @"Warning", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResSkillWarning> Warning {
            get { return _Warning; }
        }
        
        //动作中角色位置移动
        private readonly global::System.Collections.Generic.List<ResSkillPositionMove> _PositionMove = new global::System.Collections.Generic.List<ResSkillPositionMove>();
		[global::ProtoBuf.ProtoMember(16, Name = @"PositionMove", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResSkillPositionMove> PositionMove {
            get { return _PositionMove; }
        }
        
        //角色武器切换
        private readonly global::System.Collections.Generic.List<ResSkillWeaponAnims> _WeaponAnims = new global::System.Collections.Generic.List<ResSkillWeaponAnims>();
		[global::ProtoBuf.ProtoMember(17, Name = @"WeaponAnims", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResSkillWeaponAnims> WeaponAnims {
            get { return _WeaponAnims; }
        }
        
        //召唤怪
        private readonly global::System.Collections.Generic.List<ResSkillCallEnemy> _CallEnemy = new global::System.Collections.Generic.List<ResSkillCallEnemy>();
		/// <summary>
		/// Each ResSkillCallEnemy carries its own start time, and nothing here sorts this list by
		/// it; entries stay in read order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(18, Name = @"CallEnemy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResSkillCallEnemy> CallEnemy {
            get { return _CallEnemy; }
        }
        
        //PVP持续无敌时间
        private readonly System.Collections.Generic.List<int> _PVPSuperArmorTime = new System.Collections.Generic.List<int>();
        private EvalueListInt _PVPSuperArmorTimeEvalue = new EvalueListInt();
        [global::ProtoBuf.ProtoMember(19, Name = @"PVPSuperArmorTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public System.Collections.Generic.List<int> PVPSuperArmorTime {
            get {
                // When the PVP list is empty, the getter returns the empty raw list; nothing here
                // falls back to SuperArmorTime.
                if(_PVPSuperArmorTime.Count == 0){
                    return _PVPSuperArmorTime;
                }
                if(_PVPSuperArmorTimeEvalue.m_value.Count == 0) {
                    _PVPSuperArmorTimeEvalue = new EvalueListInt(_PVPSuperArmorTime);
                }
                return _PVPSuperArmorTimeEvalue.m_value;
            }
        }
        
        //KPVP持续无敌时间
        private readonly System.Collections.Generic.List<int> _KPVPSuperArmorTime = new System.Collections.Generic.List<int>();
        private EvalueListInt _KPVPSuperArmorTimeEvalue = new EvalueListInt();
        [global::ProtoBuf.ProtoMember(20, Name = @"KPVPSuperArmorTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public System.Collections.Generic.List<int> KPVPSuperArmorTime {
            get {
                // Each of the six int lists keeps its own wrapper, so building one never touches
                // the others.
                if(_KPVPSuperArmorTime.Count == 0){
                    return _KPVPSuperArmorTime;
                }
                if(_KPVPSuperArmorTimeEvalue.m_value.Count == 0) {
                    _KPVPSuperArmorTimeEvalue = new EvalueListInt(_KPVPSuperArmorTime);
                }
                return _KPVPSuperArmorTimeEvalue.m_value;
            }
        }
        
        /// <summary>
        /// This holds unknown tags so they survive re-serialization, and is created lazily when
        /// createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
