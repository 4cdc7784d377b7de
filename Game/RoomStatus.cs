/// <summary>
/// States of a team room.
/// </summary>
public enum RoomStatus
{
    TWORLD_ROOM_STATUS_BEGIN = 2,
}
