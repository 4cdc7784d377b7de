/*
 * Declares the lorlano protobuf-net enums: a two-command set and three value sets for a server's
 * status, description and load. They carry no behavior or shared state.
 */
using ProtoBuf;

namespace lorlano
{
	/// <summary>
	/// This CS_CMD lives in lorlano and is separate from login.CS_CMD, which reuses values 1 and 2
	/// with other meanings.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = @"CS_CMD")]
	public enum CS_CMD 
	{
		[global::ProtoBuf.ProtoEnum(Name = @"CS_DIR_CMD_GET", Value = 1)]
		CS_DIR_CMD_GET = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"CS_PLAYER_CMD_GET", Value = 2)]
		CS_PLAYER_CMD_GET = 2
	}

	[global::ProtoBuf.ProtoContract(Name = @"DIR_SERVER_STATUS")]
	public enum DIR_SERVER_STATUS 
	{
		[global::ProtoBuf.ProtoEnum(Name = @"normal", Value = 0)]
		normal = 0,
		[global::ProtoBuf.ProtoEnum(Name = @"hot", Value = 1)]
		hot = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"recommend", Value = 2)]
		recommend = 2,
		/// <summary>
		/// The @ only escapes the C# keyword; the member's name is new, matching its ProtoEnum
		/// Name.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"new", Value = 3)]
		@new = 3
	}
	
	[global::ProtoBuf.ProtoContract(Name = @"DirServerDesc")]
	public enum DirServerDesc 
	{
		/// <summary>
		/// Same four ideas as DIR_SERVER_STATUS with two numbers swapped: status hot is 1 and
		/// recommend 2, but here Recommend is 1 and Hot 2, so (DirServerDesc)DIR_SERVER_STATUS.hot
		/// yields Recommend; map between them by name, not by cast.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"Normal", Value = 0)]
		Normal = 0,
		[global::ProtoBuf.ProtoEnum(Name = @"Recommend", Value = 1)]
		Recommend = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"Hot", Value = 2)]
		Hot = 2,
		[global::ProtoBuf.ProtoEnum(Name = @"NewSvr", Value = 3)]
		NewSvr = 3,
	}
	
	[global::ProtoBuf.ProtoContract(Name = @"DirServerLoad")]
	public enum DirServerLoad 
	{
		/// <summary>
		/// Starts at 1, so default(DirServerLoad), which is 0, has no name.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"low", Value = 1)]
		low = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"high", Value = 2)]
		high = 2,
		[global::ProtoBuf.ProtoEnum(Name = @"full", Value = 3)]
		full = 3,
		[global::ProtoBuf.ProtoEnum(Name = @"maintenance", Value = 4)]
		maintenance = 4
	}
}
