-- guildBossSys: the guild boss fight's times and state for the role's guild.
-- Only the functions the C# code calls; its windows are Lua windows not in the repository.

guildBossSys = {}
local this = guildBossSys

this.m_endTime = 0
this.m_redPoint = false
this.m_groupByDiff = {}       -- difficulty -> monster group id of the boss fight

function guildBossSys.SetGuildBossEndTime(endTime)
    this.m_endTime = endTime
end

function guildBossSys.CheckNeedRedPoint()
    return this.m_redPoint
end

function guildBossSys.GetGuildBossGroupID(difficulty)
    return this.m_groupByDiff[difficulty] or 0
end
