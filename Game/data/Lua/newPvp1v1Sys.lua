-- newPvp1v1Sys: the role's cross-server 1v1 standing and records.
-- Only the functions the C# code calls.

newPvp1v1Sys = {}
local this = newPvp1v1Sys

this.m_rank = 0
this.m_stageLevel = 0
this.m_records = {}           -- { before_elo, ... } per fight
this.m_redPoint = false
this.m_showInviteWindow = true  -- the role takes invitations

function newPvp1v1Sys.isShowInviteWindow()
    return this.m_showInviteWindow
end

function newPvp1v1Sys.IsShowRedPoint()
    return this.m_redPoint
end

function newPvp1v1Sys.GetMyPvp1v1Rank()
    return this.m_rank
end

function newPvp1v1Sys.GetMyPvp1v1StageLevel()
    return this.m_stageLevel
end

function newPvp1v1Sys.GetPvp1v1RecordInfo()
    return this.m_records
end
