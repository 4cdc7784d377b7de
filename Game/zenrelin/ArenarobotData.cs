/*
 * Defines the protobuf-net messages for arena robot records. ArenarobotID is a two-part key made
 * of Type and ID, and it compares by value. Arenarobot holds that key plus 27 further fields.
 * ResArenarobotList wraps a list of Arenarobot so it can be read or written as one message. Every
 * scalar is stored in an EvalueInit and reached through its m_value. The three repeated int fields
 * each keep a raw list that is filled first and an EvalueListInt built from it once items exist.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
    /// <summary>
    /// Key for an arena robot record. GetHashCode and both Equals overloads look only at Type and
    /// ID, so two separately deserialized instances holding the same pair act as one key in a
    /// Dictionary or HashSet.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ArenarobotID")]
    public class ArenarobotID : IExtensible
    {

        /// <summary>
        /// Holds protobuf fields this contract does not declare, so they are written back on
        /// re-serialization. It stays null until Extensible.GetExtensionObject is asked to create
        /// it.
        /// </summary>
        private IExtension extensionObject;
        public ArenarobotID() { }

        /// <summary>
        /// ID's value lives in this EvalueInit's m_value. The field is private and never
        /// reassigned, so the property always forwards to the wrapper created here.
        /// </summary>
        private EvalueInit _ID = new EvalueInit();
        /// <summary>
        /// IsRequired makes protobuf-net write field 1 even when it is 0. TwosComplement is the
        /// plain varint encoding, so a negative value costs ten bytes on the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }

        private EvalueInit _Type = new EvalueInit();
        [ProtoMember(2, IsRequired = true, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type.m_value; }
            set { _Type.m_value = value; }
        }

        /// <summary>
        /// Explicit IExtensible member through which protobuf-net reaches the unknown-field store.
        /// With createIfMissing false it can return null when nothing was kept.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        public override int GetHashCode()
        {
            // Folds the pair as Type*1000+ID: Type 2 and ID 15 give 2015. Type 1 with ID 1000 and
            // Type 2 with ID 0 both give 2000, which only puts them in the same bucket, because
            // Equals still compares both fields.
            return (Type * 1000 +ID);
        }

        public bool Equals(ArenarobotID obj)
        {
            // Reading obj.Type throws NullReferenceException when obj is null, which is why the
            // object overload screens null before calling here.
            return (obj.Type == Type && obj.ID == ID);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // The as cast yields null for any other type, including boxed values, so such
            // arguments return false instead of throwing. A subclass instance passes through to
            // the typed comparison.
            var temp = obj as ArenarobotID;

            if (temp == null)
            {
                return false;
            }

            return Equals(temp);
        }
    }

    /// <summary>
    /// One arena robot configuration row. Field numbers 1 to 28 fix the wire layout, so renumbering
    /// a property would read existing data into the wrong member.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Arenarobot")]
    public class Arenarobot : IExtensible
    {
        public Arenarobot() { }

        /// <summary>
        /// Unlike the EvalueInit-backed fields this starts null, so an object built in code has no
        /// key until ID is assigned. Deserialization fills it when field 1 is present.
        /// </summary>
        private ArenarobotID _ID = null;
        /// <summary>
        /// DataFormat.Default writes the ArenarobotID as a nested, length-prefixed message inside
        /// field 1.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.Default)]
        public ArenarobotID ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private EvalueInit _leveldown = new EvalueInit();
        [ProtoMember(2, IsRequired = true, Name = @"leveldown", DataFormat = DataFormat.TwosComplement)]
        public int leveldown
        {
            get { return _leveldown.m_value; }
            set { _leveldown.m_value = value; }
        }

        private EvalueInit _leveltop = new EvalueInit();
        [ProtoMember(3, IsRequired = true, Name = @"leveltop", DataFormat = DataFormat.TwosComplement)]
        public int leveltop
        {
            get { return _leveltop.m_value; }
            set { _leveltop.m_value = value; }
        }

        /// <summary>
        /// Readonly with no setter, so protobuf-net fills field 4 by adding to the list the getter
        /// hands out rather than by replacing it.
        /// </summary>
        private readonly List<int> _avtar = new List<int>();
        private EvalueListInt _avtarEvalue = new EvalueListInt();
        [ProtoMember(4, Name = @"avtar", DataFormat = DataFormat.TwosComplement)]
        public List<int> avtar
        {
            get 
            {
                // While _avtar is empty, callers and the deserializer receive _avtar itself, so
                // items they add land in this raw list.
                if (_avtar.Count == 0)
                    return _avtar;

                // Once _avtar has items and the wrapper's list is empty, for example right after
                // deserialization, the wrapper is rebuilt from _avtar. Its m_value is what callers
                // get from then on, and the wrapper is rebuilt again whenever that list is empty.
                if(_avtarEvalue.m_value.Count == 0)
                {
                    _avtarEvalue = new EvalueListInt(_avtar);
                }

                return _avtarEvalue.m_value; 
            }
        }

        private EvalueInit _avatarlevel = new EvalueInit();
        [ProtoMember(5, IsRequired = true, Name = @"avatarlevel", DataFormat = DataFormat.TwosComplement)]
        public int avatarlevel
        {
            get { return _avatarlevel.m_value; }
            set { _avatarlevel.m_value = value; }
        }

        private EvalueInit _qualitydown = new EvalueInit();
        [ProtoMember(6, IsRequired = true, Name = @"qualitydown", DataFormat = DataFormat.TwosComplement)]
        public int qualitydown
        {
            get { return _qualitydown.m_value; }
            set { _qualitydown.m_value = value; }
        }

        private EvalueInit _qualitytop = new EvalueInit();
        [ProtoMember(7, IsRequired = true, Name = @"qualitytop", DataFormat = DataFormat.TwosComplement)]
        public int qualitytop
        {
            get { return _qualitytop.m_value; }
            set { _qualitytop.m_value = value; }
        }

        private EvalueInit _stardown = new EvalueInit();
        [ProtoMember(8, IsRequired = true, Name = @"stardown", DataFormat = DataFormat.TwosComplement)]
        public int stardown
        {
            get { return _stardown.m_value; }
            set { _stardown.m_value = value; }
        }

        private EvalueInit _startop = new EvalueInit();
        [ProtoMember(9, IsRequired = true, Name = @"startop", DataFormat = DataFormat.TwosComplement)]
        public int startop
        {
            get { return _startop.m_value; }
            set { _startop.m_value = value; }
        }

        private EvalueInit _equipleveldown = new EvalueInit();
        [ProtoMember(10, IsRequired = true, Name = @"equipleveldown", DataFormat = DataFormat.TwosComplement)]
        public int equipleveldown
        {
            get { return _equipleveldown.m_value; }
            set { _equipleveldown.m_value = value; }
        }

        private EvalueInit _equipleveltop = new EvalueInit();
        [ProtoMember(11, IsRequired = true, Name = @"equipleveltop", DataFormat = DataFormat.TwosComplement)]
        public int equipleveltop
        {
            get { return _equipleveltop.m_value; }
            set { _equipleveltop.m_value = value; }
        }

        /// <summary>
        /// weapon repeats the avtar scheme for field 12: the raw list while empty, the
        /// EvalueListInt's m_value once it has items.
        /// </summary>
        private readonly List<int> _weapon = new List<int>();
        private EvalueListInt _weaponEvalue = new EvalueListInt();
        [ProtoMember(12, Name = @"weapon", DataFormat = DataFormat.TwosComplement)]
        public List<int> weapon
        {
            get 
            {
                if (_weapon.Count == 0)
                    return _weapon;

                if (_weaponEvalue.m_value.Count == 0)
                {
                    _weaponEvalue = new EvalueListInt(_weapon);
                }

                return _weaponEvalue.m_value; 
            }
        }

        private EvalueInit _weaponleveldown = new EvalueInit();
        [ProtoMember(13, IsRequired = true, Name = @"weaponleveldown", DataFormat = DataFormat.TwosComplement)]
        public int weaponleveldown
        {
            get { return _weaponleveldown.m_value; }
            set { _weaponleveldown.m_value = value; }
        }

        private EvalueInit _weaponleveltop = new EvalueInit();
        [ProtoMember(14, IsRequired = true, Name = @"weaponleveltop", DataFormat = DataFormat.TwosComplement)]
        public int weaponleveltop
        {
            get { return _weaponleveltop.m_value; }
            set { _weaponleveltop.m_value = value; }
        }

        /// <summary>
        /// equip uses the same raw-list-then-wrapper getter for field 15.
        /// </summary>
        private readonly List<int> _equip = new List<int>();
        private EvalueListInt _equipEvalue = new EvalueListInt();
        [ProtoMember(15, Name = @"equip", DataFormat = DataFormat.TwosComplement)]
        public List<int> equip
        {
            get 
            {
                if (_equip.Count == 0)
                    return _equip;

                if (_equipEvalue.m_value.Count == 0)
                {
                    _equipEvalue = new EvalueListInt(_equip);
                }

                return _equipEvalue.m_value; 
            }
        }

        private EvalueInit _equiplevel1 = new EvalueInit();
        [ProtoMember(16, IsRequired = true, Name = @"equiplevel1", DataFormat = DataFormat.TwosComplement)]
        public int equiplevel1
        {
            get { return _equiplevel1.m_value; }
            set { _equiplevel1.m_value = value; }
        }

        private EvalueInit _equiplevel2 = new EvalueInit();
        [ProtoMember(17, IsRequired = true, Name = @"equiplevel2", DataFormat = DataFormat.TwosComplement)]
        public int equiplevel2
        {
            get { return _equiplevel2.m_value; }
            set { _equiplevel2.m_value = value; }
        }

        private EvalueInit _wingadv = new EvalueInit();
        [ProtoMember(18, IsRequired = true, Name = @"wingadv", DataFormat = DataFormat.TwosComplement)]
        public int wingadv
        {
            get { return _wingadv.m_value; }
            set { _wingadv.m_value = value; }
        }

        private EvalueInit _winglevel = new EvalueInit();
        [ProtoMember(19, IsRequired = true, Name = @"winglevel", DataFormat = DataFormat.TwosComplement)]
        public int winglevel
        {
            get { return _winglevel.m_value; }
            set { _winglevel.m_value = value; }
        }

        private EvalueInit _cardstatedown = new EvalueInit();
        [ProtoMember(20, IsRequired = true, Name = @"cardstatedown", DataFormat = DataFormat.TwosComplement)]
        public int cardstatedown
        {
            get { return _cardstatedown.m_value; }
            set { _cardstatedown.m_value = value; }
        }

        private EvalueInit _cardstatetop = new EvalueInit();
        [ProtoMember(21, IsRequired = true, Name = @"cardstatetop", DataFormat = DataFormat.TwosComplement)]
        public int cardstatetop
        {
            get { return _cardstatetop.m_value; }
            set { _cardstatetop.m_value = value; }
        }

        private EvalueInit _constellid = new EvalueInit();
        [ProtoMember(22, IsRequired = true, Name = @"constellid", DataFormat = DataFormat.TwosComplement)]
        public int constellid
        {
            get { return _constellid.m_value; }
            set { _constellid.m_value = value; }
        }

        private EvalueInit _constellbottom = new EvalueInit();
        [ProtoMember(23, IsRequired = true, Name = @"constellbottom", DataFormat = DataFormat.TwosComplement)]
        public int constellbottom
        {
            get { return _constellbottom.m_value; }
            set { _constellbottom.m_value = value; }
        }

        private EvalueInit _constelltop = new EvalueInit();
        [ProtoMember(24, IsRequired = true, Name = @"constelltop", DataFormat = DataFormat.TwosComplement)]
        public int constelltop
        {
            get { return _constelltop.m_value; }
            set { _constelltop.m_value = value; }
        }

        private EvalueInit _skillleveldown = new EvalueInit();
        [ProtoMember(25, IsRequired = true, Name = @"skillleveldown", DataFormat = DataFormat.TwosComplement)]
        public int skillleveldown
        {
            get { return _skillleveldown.m_value; }
            set { _skillleveldown.m_value = value; }
        }

        private EvalueInit _skillleveltop = new EvalueInit();
        [ProtoMember(26, IsRequired = true, Name = @"skillleveltop", DataFormat = DataFormat.TwosComplement)]
        public int skillleveltop
        {
            get { return _skillleveltop.m_value; }
            set { _skillleveltop.m_value = value; }
        }

        private EvalueInit _gemslevel = new EvalueInit();
        [ProtoMember(27, IsRequired = true, Name = @"gemslevel", DataFormat = DataFormat.TwosComplement)]
        public int gemslevel
        {
            get { return _gemslevel.m_value; }
            set { _gemslevel.m_value = value; }
        }

        private EvalueInit _gemsnum = new EvalueInit();
        [ProtoMember(28, IsRequired = true, Name = @"gemsnum", DataFormat = DataFormat.TwosComplement)]
        public int gemsnum
        {
            get { return _gemsnum.m_value; }
            set { _gemsnum.m_value = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }

    [Serializable, ProtoContract(Name = @"ResArenarobotList")]
    public class ResArenarobotList : IExtensible
    {
        public ResArenarobotList() { }

        /// <summary>
        /// Getter-only and readonly, so deserializing appends each Arenarobot to this instance's
        /// list. Reading into an object that already has entries keeps them and adds the new ones
        /// after.
        /// </summary>
        private readonly List<Arenarobot> _list = new List<Arenarobot>();
        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<Arenarobot> list
        {
            get { return _list; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }
}
