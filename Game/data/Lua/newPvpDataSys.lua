-- newPvpDataSys: the role's cross-server team PVP (3v3) room and standing.
-- Only the functions the C# code calls.

newPvpDataSys = {}
local this = newPvpDataSys

this.m_inRoom = false
this.m_basicInfo = nil        -- { rank, ... } once the season's standing is known
this.m_redPoint = false

function newPvpDataSys.IsInPvpRoom()
    return this.m_inRoom
end

function newPvpDataSys.GetCurBasicInfo()
    return this.m_basicInfo
end

function newPvpDataSys.IsShowRedPoint()
    return this.m_redPoint
end
