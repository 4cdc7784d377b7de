/*
 * Defines protobuf-net message classes for skill resource records: the skill row itself, plus
 * small records for effects, sounds, camera shake, attack timing, hard-related shape values,
 * bullet time, camera moves, weapon animation states, mesh and scene disappearing, warnings,
 * position moves and weapon animation ids. Each int property keeps its number inside an EvalueInit
 * wrapper and reads and writes it through m_value. Each repeated int property keeps a plain list
 * that is handed to an EvalueListInt wrapper on the first read after it gains items. All classes
 * implement ProtoBuf.IExtensible so that fields the contract does not know are kept between a load
 * and a save. The classes hold no other logic: a deserializer fills them and callers read the
 * properties.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using zenrelin;


namespace zenrelin
{
	/// <summary>
	/// Skill record, serialized with protobuf-net. The contract Name is the message name only;
	/// stored data identifies each member by its tag number, so a member can be renamed freely but
	/// its number cannot change without breaking data already written.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name = @"ResSkill")]
	public class ResSkill : ProtoBuf.IExtensible
	{
		/// <summary>
		/// Left empty because field initializers already create every EvalueInit wrapper before
		/// this body runs. protobuf-net uses this parameterless constructor, so the wrappers exist
		/// before any property setter is called during a load.
		/// </summary>
		public ResSkill()
		{
		}
		
		/// <summary>
		/// Created at declaration so the ID getter and setter never meet a null wrapper. The setter
		/// writes into this same wrapper rather than replacing it, so the object lives as long as
		/// the record.
		/// </summary>
		private EvalueInit _ID = new EvalueInit();
		/// <summary>
		/// Tag 1. IsRequired makes protobuf-net write the field even when it is 0. TwosComplement
		/// stores the int as a plain varint, so a negative value costs ten bytes while small
		/// positive values cost one or two.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get {return _ID.m_value; }
			set { _ID.m_value = value; }
		}
		
		/// <summary>
		/// String members have no wrapper and stay null until they are set or loaded.
		/// </summary>
		private string _Name;
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = ProtoBuf.DataFormat.Default)]
		public string Name
		{
			get {return _Name; }
			set { _Name = value; }
		}
		
		private string _Describe;
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Describe", DataFormat = ProtoBuf.DataFormat.Default)]
		public string Describe
		{
			get {return _Describe; }
			set { _Describe = value; }
		}
		
		private string _SkillIcon;
		[ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"SkillIcon", DataFormat = ProtoBuf.DataFormat.Default)]
		public string SkillIcon
		{
			get {return _SkillIcon; }
			set { _SkillIcon = value; }
		}
		
		private string _AnimName;
		[ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"AnimName", DataFormat = ProtoBuf.DataFormat.Default)]
		public string AnimName
		{
			get {return _AnimName; }
			set { _AnimName = value; }
		}
		
		/// <summary>
		/// Tag 7 follows tag 5, and no member here uses tag 6. Data is matched by tag number, so
		/// giving a new member an existing number would make old data load into it.
		/// </summary>
		private EvalueInit _ConsumeType = new EvalueInit();
		[ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"ConsumeType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int ConsumeType
		{
			get {return _ConsumeType.m_value; }
			set { _ConsumeType.m_value = value; }
		}
		
		private EvalueInit _ConsumeValue = new EvalueInit();
		[ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"ConsumeValue", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int ConsumeValue
		{
			get {return _ConsumeValue.m_value; }
			set { _ConsumeValue.m_value = value; }
		}
		
		private EvalueInit _CoolDown = new EvalueInit();
		[ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"CoolDown", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int CoolDown
		{
			get {return _CoolDown.m_value; }
			set { _CoolDown.m_value = value; }
		}
		
		private EvalueInit _Duration = new EvalueInit();
		[ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"Duration", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int Duration
		{
			get {return _Duration.m_value; }
			set { _Duration.m_value = value; }
		}
		
		private EvalueInit _AnimLength = new EvalueInit();
		[ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"AnimLength", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int AnimLength
		{
			get {return _AnimLength.m_value; }
			set { _AnimLength.m_value = value; }
		}
		
		private EvalueInit _MoveSpeed = new EvalueInit();
		[ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"MoveSpeed", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int MoveSpeed
		{
			get {return _MoveSpeed.m_value; }
			set { _MoveSpeed.m_value = value; }
		}
		
		private EvalueInit _IsBlock = new EvalueInit();
		[ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"IsBlock", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int IsBlock
		{
			get {return _IsBlock.m_value; }
			set { _IsBlock.m_value = value; }
		}
		
		/// <summary>
		/// The lower-case property name is also used as the contract Name. Only the tag number 14
		/// is written to the data.
		/// </summary>
		private string _key;
		[ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"key", DataFormat = ProtoBuf.DataFormat.Default)]
		public string key
		{
			get {return _key; }
			set { _key = value; }
		}
		
		/// <summary>
		/// Like every int member here, only the number in the wrapper's m_value is serialized; the
		/// wrapper object itself is not part of the message.
		/// </summary>
		private EvalueInit _skillrange = new EvalueInit();
		[ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"skillrange", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int skillrange
		{
			get {return _skillrange.m_value; }
			set { _skillrange.m_value = value; }
		}
		
		private EvalueInit _target = new EvalueInit();
		[ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"target", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int target
		{
			get {return _target.m_value; }
			set { _target.m_value = value; }
		}
		
		private EvalueInit _lockTargetType = new EvalueInit();
		[ProtoBuf.ProtoMember(17, IsRequired = true, Name = @"lockTargetType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int lockTargetType
		{
			get {return _lockTargetType.m_value; }
			set { _lockTargetType.m_value = value; }
		}
		
		private EvalueInit _IsControlDir = new EvalueInit();
		[ProtoBuf.ProtoMember(18, IsRequired = true, Name = @"IsControlDir", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int IsControlDir
		{
			get {return _IsControlDir.m_value; }
			set { _IsControlDir.m_value = value; }
		}
		
		private EvalueInit _ChargeSkill = new EvalueInit();
		[ProtoBuf.ProtoMember(19, IsRequired = true, Name = @"ChargeSkill", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int ChargeSkill
		{
			get {return _ChargeSkill.m_value; }
			set { _ChargeSkill.m_value = value; }
		}
		
		private EvalueInit _ChargeSkillTime = new EvalueInit();
		[ProtoBuf.ProtoMember(20, IsRequired = true, Name = @"ChargeSkillTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int ChargeSkillTime
		{
			get {return _ChargeSkillTime.m_value; }
			set { _ChargeSkillTime.m_value = value; }
		}
		
		private EvalueInit _Isroundlocked = new EvalueInit();
		[ProtoBuf.ProtoMember(21, IsRequired = true, Name = @"Isroundlocked", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int Isroundlocked
		{
			get {return _Isroundlocked.m_value; }
			set { _Isroundlocked.m_value = value; }
		}
		
		private EvalueInit _atkrange = new EvalueInit();
		[ProtoBuf.ProtoMember(22, IsRequired = true, Name = @"atkrange", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int atkrange
		{
			get {return _atkrange.m_value; }
			set { _atkrange.m_value = value; }
		}
		
		private EvalueInit _skillPRI = new EvalueInit();
		[ProtoBuf.ProtoMember(23, IsRequired = true, Name = @"skillPRI", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int skillPRI
		{
			get {return _skillPRI.m_value; }
			set { _skillPRI.m_value = value; }
		}
		
		private EvalueInit _ConsumeTotalValue = new EvalueInit();
		[ProtoBuf.ProtoMember(24, IsRequired = true, Name = @"ConsumeTotalValue", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int ConsumeTotalValue
		{
			get {return _ConsumeTotalValue.m_value; }
			set { _ConsumeTotalValue.m_value = value; }
		}
		
		/// <summary>
		/// The only member in this file that is not required.
		/// </summary>
		private EvalueInit _AIDuration = new EvalueInit();
		/// <summary>
		/// IsRequired false together with DefaultValue(0) lets protobuf-net skip the field when
		/// writing a 0, and leaves 0 in place when the data lacks tag 25. Changing the default
		/// attribute would change both what is written and what an absent field means.
		/// </summary>
		[ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"AIDuration", DataFormat = ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int AIDuration
		{
			get {return _AIDuration.m_value; }
			set { _AIDuration.m_value = value; }
		}
		
		/// <summary>
		/// Starts null and is created only when protobuf-net asks for it. It holds fields whose
		/// tags this contract does not declare, so they can be written back out again.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Implemented explicitly, so it is reachable only through the IExtensible interface.
		/// Extensible.GetExtensionObject returns the stored object, creates it into extensionObject
		/// when createIfMissing is true, and otherwise may give back null.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Effect record. It mixes scalar members with two repeated int members, Time and BuffId, which
	/// use a list-plus-wrapper pattern instead of a setter.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name = @"ResEffect")]
	public class ResEffect : ProtoBuf.IExtensible
	{
		public ResEffect()
		{
		}
		
		/// <summary>
		/// Unlike the int Type on the disappear, warning and move records, this Type is a string.
		/// The two kinds are encoded differently and cannot share data.
		/// </summary>
		private string _Type;
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Type", DataFormat = ProtoBuf.DataFormat.Default)]
		public string Type
		{
			get {return _Type; }
			set { _Type = value; }
		}
		
		/// <summary>
		/// Readonly list that protobuf-net fills during a load. The Time property has no setter, so
		/// the library appends each incoming value to whatever list the getter returns at that
		/// moment.
		/// </summary>
		private readonly List<int> _Time = new List<int>();
		/// <summary>
		/// Starts as an empty wrapper. The Time getter replaces it once, built from _Time, the
		/// first time Time is read after _Time has items.
		/// </summary>
		private EvalueListInt _TimeEvalue = new EvalueListInt();
		/// <summary>
		/// No IsRequired, because a repeated member has no single value to require. An empty list
		/// writes nothing, and the data may hold any number of entries under tag 2.
		/// </summary>
		[ProtoBuf.ProtoMember(2, Name = @"Time", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public List<int> Time
		{
			// Chooses which list to hand out. Example: the data holds 100 and 250. During the load
			// _Time is empty, so the library gets _Time and appends both values. On the next read
			// _Time has 2 items while the wrapper's list is empty, so a new wrapper is built from
			// _Time and its m_value is returned. Later reads skip the rebuild.
			get { 
				// While nothing has been loaded, callers get _Time itself, so items they add go
				// into the readonly list and pass the checks on the next read.
				if(_Time.Count == 0)
					return _Time;
				// Rebuilds only while the wrapper's list is empty. If a caller empties the
				// returned list, the next read builds a fresh wrapper from _Time again.
				if(_TimeEvalue.m_value.Count == 0)
					_TimeEvalue = new EvalueListInt(_Time);
				// Once the wrapper exists, serializing also goes through this getter. What is
				// written is the wrapper's list, not _Time.
				return _TimeEvalue.m_value;
			}
		}
		
		private EvalueInit _Position = new EvalueInit();
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Position", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int Position
		{
			get {return _Position.m_value; }
			set { _Position.m_value = value; }
		}
		
		private string _BoneName;
		[ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"BoneName", DataFormat = ProtoBuf.DataFormat.Default)]
		public string BoneName
		{
			get {return _BoneName; }
			set { _BoneName = value; }
		}
		
		private EvalueInit _IsRepeat = new EvalueInit();
		[ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"IsRepeat", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int IsRepeat
		{
			get {return _IsRepeat.m_value; }
			set { _IsRepeat.m_value = value; }
		}
		
		private EvalueInit _disappear = new EvalueInit();
		[ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"disappear", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int disappear
		{
			get {return _disappear.m_value; }
			set { _disappear.m_value = value; }
		}
		
		/// <summary>
		/// Same pattern as _Time, filled under tag 7.
		/// </summary>
		private readonly List<int> _BuffId = new List<int>();
		private EvalueListInt _BuffIdEvalue = new EvalueListInt();
		[ProtoBuf.ProtoMember(7, Name = @"BuffId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public List<int> BuffId
		{
			get { 
				// An empty _BuffId means nothing has been loaded or added yet, so the raw list is
				// returned for protobuf-net or the caller to append to.
				if(_BuffId.Count == 0)
					return _BuffId;
				// The wrapper is built from _BuffId only while its own list is empty, so additions
				// made after that point live only in the wrapper's list.
				if(_BuffIdEvalue.m_value.Count == 0)
					_BuffIdEvalue = new EvalueListInt(_BuffId);
				return _BuffIdEvalue.m_value;
			}
		}
		
		private EvalueInit _IsThroughResist = new EvalueInit();
		[ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"IsThroughResist", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int IsThroughResist
		{
			get {return _IsThroughResist.m_value; }
			set { _IsThroughResist.m_value = value; }
		}
		
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Sound record: a name string and two required ints under tags 2 and 3.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name = @"ResSound")]
	public class ResSound : ProtoBuf.IExtensible
	{
		public ResSound()
		{
		}
		
		/// <summary>
		/// Null until set or loaded, like the other string members.
		/// </summary>
		private string _Name;
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Name", DataFormat = ProtoBuf.DataFormat.Default)]
		public string Name
		{
			get {return _Name; }
			set { _Name = value; }
		}
		
		private EvalueInit _Time = new EvalueInit();
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Time", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int Time
		{
			get {return _Time.m_value; }
			set { _Time.m_value = value; }
		}
		
		private EvalueInit _IsRepeat = new EvalueInit();
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"IsRepeat", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int IsRepeat
		{
			get {return _IsRepeat.m_value; }
			set { _IsRepeat.m_value = value; }
		}
		
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Camera shake record: a repeated Time list under tag 1 and a single required Value under tag
	/// 2.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name = @"ResShakeCamera")]
	public class ResShakeCamera : ProtoBuf.IExtensible
	{
		public ResShakeCamera()
		{
		}
		
		/// <summary>
		/// Follows the same list-then-wrapper rule as ResEffect.Time. Reads return _Time while it
		/// is empty, and a wrapper built from it once it has items.
		/// </summary>
		private readonly List<int> _Time = new List<int>();
		private EvalueListInt _TimeEvalue = new EvalueListInt();
		[ProtoBuf.ProtoMember(1, Name = @"Time", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public List<int> Time
		{
			get { 
				// While empty, this is the list protobuf-net appends to during a load.
				if(_Time.Count == 0)
					return _Time;
				if(_TimeEvalue.m_value.Count == 0)
					_TimeEvalue = new EvalueListInt(_Time);
				return _TimeEvalue.m_value;
			}
		}
		
		private EvalueInit _Value = new EvalueInit();
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Value", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int Value
		{
			get {return _Value.m_value; }
			set { _Value.m_value = value; }
		}
		
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Attack timing record: an ID, a repeated Time list and a RepeatTime count.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name = @"ResAttackInfo")]
	public class ResAttackInfo : ProtoBuf.IExtensible
	{
		public ResAttackInfo()
		{
		}
		
		private EvalueInit _ID = new EvalueInit();
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get {return _ID.m_value; }
			set { _ID.m_value = value; }
		}
		
		/// <summary>
		/// Filled during a load through the Time getter, which returns this list while it is empty.
		/// </summary>
		private readonly List<int> _Time = new List<int>();
		private EvalueListInt _TimeEvalue = new EvalueListInt();
		[ProtoBuf.ProtoMember(2, Name = @"Time", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public List<int> Time
		{
			get { 
				if(_Time.Count == 0)
					return _Time;
				// Builds the wrapper from _Time at most once while its list stays non-empty, so
				// repeated reads return the same list.
				if(_TimeEvalue.m_value.Count == 0)
					_TimeEvalue = new EvalueListInt(_Time);
				return _TimeEvalue.m_value;
			}
		}
		
		private EvalueInit _RepeatTime = new EvalueInit();
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"RepeatTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int RepeatTime
		{
			get {return _RepeatTime.m_value; }
			set { _RepeatTime.m_value = value; }
		}
		
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Pair of required ints, HardType and HardValue, under tags 1 and 2.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name = @"ResHardRelatedShape")]
	public class ResHardRelatedShape : ProtoBuf.IExtensible
	{
		public ResHardRelatedShape()
		{
		}
		
		private EvalueInit _HardType = new EvalueInit();
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"HardType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int HardType
		{
			get {return _HardType.m_value; }
			set { _HardType.m_value = value; }
		}
		
		private EvalueInit _HardValue = new EvalueInit();
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"HardValue", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int HardValue
		{
			get {return _HardValue.m_value; }
			set { _HardValue.m_value = value; }
		}
		
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Three required ints, Start, End and Last, under tags 1 to 3. Nothing here checks that Start
	/// is not after End; the values are stored exactly as given.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name = @"ResSkillDisplayBulletTime")]
	public class ResSkillDisplayBulletTime : ProtoBuf.IExtensible
	{
		public ResSkillDisplayBulletTime()
		{
		}
		
		private EvalueInit _Start = new EvalueInit();
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Start", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int Start
		{
			get {return _Start.m_value; }
			set { _Start.m_value = value; }
		}
		
		private EvalueInit _End = new EvalueInit();
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"End", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int End
		{
			get {return _End.m_value; }
			set { _End.m_value = value; }
		}
		
		private EvalueInit _Last = new EvalueInit();
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Last", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int Last
		{
			get {return _Last.m_value; }
			set { _Last.m_value = value; }
		}
		
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Camera move record with StartTime, EndTime and Range. As elsewhere in this file, no ordering
	/// between the two times is enforced.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name = @"ResSkillDisplayCameraMove")]
	public class ResSkillDisplayCameraMove : ProtoBuf.IExtensible
	{
		public ResSkillDisplayCameraMove()
		{
		}
		
		private EvalueInit _StartTime = new EvalueInit();
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"StartTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int StartTime
		{
			get {return _StartTime.m_value; }
			set { _StartTime.m_value = value; }
		}
		
		private EvalueInit _EndTime = new EvalueInit();
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"EndTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int EndTime
		{
			get {return _EndTime.m_value; }
			set { _EndTime.m_value = value; }
		}
		
		private EvalueInit _Range = new EvalueInit();
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Range", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int Range
		{
			get {return _Range.m_value; }
			set { _Range.m_value = value; }
		}
		
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Weapon animation record holding a time window and an int State.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name = @"ResSkillDisplayWeaponAnim")]
	public class ResSkillDisplayWeaponAnim : ProtoBuf.IExtensible
	{
		public ResSkillDisplayWeaponAnim()
		{
		}
		
		private EvalueInit _StartTime = new EvalueInit();
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"StartTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int StartTime
		{
			get {return _StartTime.m_value; }
			set { _StartTime.m_value = value; }
		}
		
		private EvalueInit _EndTime = new EvalueInit();
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"EndTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int EndTime
		{
			get {return _EndTime.m_value; }
			set { _EndTime.m_value = value; }
		}
		
		private EvalueInit _State = new EvalueInit();
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"State", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int State
		{
			get {return _State.m_value; }
			set { _State.m_value = value; }
		}
		
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Mesh disappear record: an int Type and a time window, with the same tag layout as
	/// ResSkillSceneDisappear and ResSkillPositionMove.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name = @"ResSkillMeshDisappear")]
	public class ResSkillMeshDisappear : ProtoBuf.IExtensible
	{
		public ResSkillMeshDisappear()
		{
		}
		
		private EvalueInit _Type = new EvalueInit();
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int Type
		{
			get {return _Type.m_value; }
			set { _Type.m_value = value; }
		}
		
		private EvalueInit _StartTime = new EvalueInit();
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"StartTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int StartTime
		{
			get {return _StartTime.m_value; }
			set { _StartTime.m_value = value; }
		}
		
		private EvalueInit _EndTime = new EvalueInit();
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"EndTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int EndTime
		{
			get {return _EndTime.m_value; }
			set { _EndTime.m_value = value; }
		}
		
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Same three members and tags as ResSkillMeshDisappear. Data written for one would read into
	/// the other, since only the tag numbers and formats are on the wire.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name = @"ResSkillSceneDisappear")]
	public class ResSkillSceneDisappear : ProtoBuf.IExtensible
	{
		public ResSkillSceneDisappear()
		{
		}
		
		private EvalueInit _Type = new EvalueInit();
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int Type
		{
			get {return _Type.m_value; }
			set { _Type.m_value = value; }
		}
		
		private EvalueInit _StartTime = new EvalueInit();
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"StartTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int StartTime
		{
			get {return _StartTime.m_value; }
			set { _StartTime.m_value = value; }
		}
		
		private EvalueInit _EndTime = new EvalueInit();
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"EndTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int EndTime
		{
			get {return _EndTime.m_value; }
			set { _EndTime.m_value = value; }
		}
		
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Warning record: a Target, two scale ints, a Type and a time window, under tags 1 to 6.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name = @"ResSkillWarning")]
	public class ResSkillWarning : ProtoBuf.IExtensible
	{
		public ResSkillWarning()
		{
		}
		
		private EvalueInit _Target = new EvalueInit();
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Target", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int Target
		{
			get {return _Target.m_value; }
			set { _Target.m_value = value; }
		}
		
		/// <summary>
		/// ScaleX and ScaleZ are whole numbers; any fractional scale must be encoded into the int
		/// by the code that fills or reads it.
		/// </summary>
		private EvalueInit _ScaleX = new EvalueInit();
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ScaleX", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int ScaleX
		{
			get {return _ScaleX.m_value; }
			set { _ScaleX.m_value = value; }
		}
		
		private EvalueInit _ScaleZ = new EvalueInit();
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"ScaleZ", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int ScaleZ
		{
			get {return _ScaleZ.m_value; }
			set { _ScaleZ.m_value = value; }
		}
		
		private EvalueInit _Type = new EvalueInit();
		[ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int Type
		{
			get {return _Type.m_value; }
			set { _Type.m_value = value; }
		}
		
		private EvalueInit _StartTime = new EvalueInit();
		[ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"StartTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int StartTime
		{
			get {return _StartTime.m_value; }
			set { _StartTime.m_value = value; }
		}
		
		private EvalueInit _EndTime = new EvalueInit();
		[ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"EndTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int EndTime
		{
			get {return _EndTime.m_value; }
			set { _EndTime.m_value = value; }
		}
		
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Position move record with the same Type, StartTime and EndTime layout as the disappear
	/// records.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name = @"ResSkillPositionMove")]
	public class ResSkillPositionMove : ProtoBuf.IExtensible
	{
		public ResSkillPositionMove()
		{
		}
		
		private EvalueInit _Type = new EvalueInit();
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int Type
		{
			get {return _Type.m_value; }
			set { _Type.m_value = value; }
		}
		
		private EvalueInit _StartTime = new EvalueInit();
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"StartTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int StartTime
		{
			get {return _StartTime.m_value; }
			set { _StartTime.m_value = value; }
		}
		
		private EvalueInit _EndTime = new EvalueInit();
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"EndTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int EndTime
		{
			get {return _EndTime.m_value; }
			set { _EndTime.m_value = value; }
		}
		
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
	/// <summary>
	/// Pairs a weapon animation Id with an IsRepeat int.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name = @"ResSkillWeaponAnims")]
	public class ResSkillWeaponAnims : ProtoBuf.IExtensible
	{
		public ResSkillWeaponAnims()
		{
		}
		
		private EvalueInit _Id = new EvalueInit();
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int Id
		{
			get {return _Id.m_value; }
			set { _Id.m_value = value; }
		}
		
		private EvalueInit _IsRepeat = new EvalueInit();
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"IsRepeat", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int IsRepeat
		{
			get {return _IsRepeat.m_value; }
			set { _IsRepeat.m_value = value; }
		}
		
		/// <summary>
		/// As in every class here, this lazily created object keeps fields with unknown tags so
		/// that a save writes them back out.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
