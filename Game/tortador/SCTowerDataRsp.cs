namespace tortador
{
	using ProtoBuf;
	using System;
	using System.Collections.Generic;
	
	/// <summary>
	/// 
	/// SCTowerDataRsp
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCTowerDataRsp")]
	public class SCTowerDataRsp : IExtensible
	{
		/// <summary>
		/// info is field 8 even though it is declared first; the order of declaration has no effect
		/// on the wire.
		/// </summary>
		private readonly List<TowerInfo> _info = new List<TowerInfo>();
		/// <summary>
		/// All seven int fields are required, so zeros such as free_times = 0 are always sent.
		/// </summary>
		private int _history_layer;
		private int _curr_layer;
		private int _free_times;
		/// <summary>
		/// buy_times and buy_times_week are separate fields 4 and 7; no relation between them is
		/// enforced here.
		/// </summary>
		private int _buy_times;
		private int _used_times;
		/// <summary>
		/// This duplicates the curr_layer and pass_highest_layer names found in each TowerInfo, but
		/// these top-level values are separate fields of this message.
		/// </summary>
		private int _pass_highest_layer;
		private int _buy_times_week;
		private IExtension extensionObject;

		///<summary>
		//get or set history_layer
		///</summary>
		[ProtoMember(1, IsRequired=true, Name=@"history_layer", DataFormat = DataFormat.TwosComplement)]
		public int history_layer
		{
			get {return _history_layer;}
			set {_history_layer = value;}
		}

		///<summary>
		//get or set curr_layer
		///</summary>
		[ProtoMember(2, IsRequired=true, Name=@"curr_layer", DataFormat = DataFormat.TwosComplement)]
		public int curr_layer
		{
			get {return _curr_layer;}
			set {_curr_layer = value;}
		}

		///<summary>
		//get or set free_times
		///</summary>
		[ProtoMember(3, IsRequired=true, Name=@"free_times", DataFormat = DataFormat.TwosComplement)]
		public int free_times
		{
			get {return _free_times;}
			set {_free_times = value;}
		}

		///<summary>
		//get or set buy_times
		///</summary>
		[ProtoMember(4, IsRequired=true, Name=@"buy_times", DataFormat = DataFormat.TwosComplement)]
		public int buy_times
		{
			get {return _buy_times;}
			set {_buy_times = value;}
		}

		///<summary>
		//get or set used_times
		///</summary>
		[ProtoMember(5, IsRequired=true, Name=@"used_times", DataFormat = DataFormat.TwosComplement)]
		public int used_times
		{
			get {return _used_times;}
			set {_used_times = value;}
		}

		///<summary>
		//get or set pass_highest_layer
		///</summary>
		[ProtoMember(6, IsRequired=true, Name=@"pass_highest_layer", DataFormat = DataFormat.TwosComplement)]
		public int pass_highest_layer
		{
			get {return _pass_highest_layer;}
			set {_pass_highest_layer = value;}
		}

		///<summary>
		//get or set buy_times_week
		///</summary>
		[ProtoMember(7, IsRequired=true, Name=@"buy_times_week", DataFormat = DataFormat.TwosComplement)]
		public int buy_times_week
		{
			get {return _buy_times_week;}
			set {_buy_times_week = value;}
		}

		///<summary>
		//get info
		///</summary>
		[ProtoMember(8, Name=@"info", DataFormat = DataFormat.Default)]
		public List<TowerInfo> info
		{
			get
			{
				return _info;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
