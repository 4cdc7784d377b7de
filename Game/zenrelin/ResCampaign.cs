/*
 * Describes one campaign row as a protobuf-net message: id, name, icon, repeated ActTime and
 * CampaignAttentItem entries, and an opening level id. ResCampaignList holds the rows as repeated
 * field 1. Int members live in EvalueInit objects and are reached through m_value, while strings
 * and lists are plain fields. Members marked IsRequired are written even when they hold zero.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
	[Serializable, ProtoContract(Name="ResCampaign")]
	public class ResCampaign : IExtensible
	{
		
		private EvalueInit _id = new EvalueInit();
		[ProtoMember(1, IsRequired = true, Name="id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get{ return _id.m_value;}
			set { _id.m_value = value;}
		}
		
		private string _name;
		[ProtoMember(2, IsRequired = true, Name="name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		
		private string _icon;
		[ProtoMember(3, IsRequired = true, Name="icon", DataFormat = DataFormat.Default)]
		public string icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		
		/// <summary>
		/// Repeated fields have no setter, so deserializing appends to this list. Reading a second
		/// message into the same instance adds to the entries already there.
		/// </summary>
		private readonly List<ActTime> _time = new List<ActTime>();
		[ProtoMember(4, Name="time", DataFormat = DataFormat.Default)]
		public List<ActTime> time
		{
			get { return _time; }
		}
		
		private readonly List<CampaignAttentItem> _attent = new List<CampaignAttentItem>();
		[ProtoMember(5, Name="attent", DataFormat = DataFormat.Default)]
		public List<CampaignAttentItem> attent
		{
			get { return _attent; }
		}
		
		/// <summary>
		/// Tag 6 is declared after the two lists. The tag, not the order in the class, fixes its
		/// place on the wire.
		/// </summary>
		private EvalueInit _openLevelID = new EvalueInit();
		[ProtoMember(6, IsRequired = true, Name="openLevelID", DataFormat = DataFormat.TwosComplement)]
		public int openLevelID
		{
			get{ return _openLevelID.m_value;}
			set { _openLevelID.m_value = value;}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
	
	[Serializable, ProtoContract(Name="ResCampaignList")]
	public class ResCampaignList : IExtensible
	{
		
		private readonly List<ResCampaign> _list = new List<ResCampaign>();
		[ProtoMember(1, Name="list", DataFormat = DataFormat.Default)]
		public List<ResCampaign> list
		{
			get { return _list; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
