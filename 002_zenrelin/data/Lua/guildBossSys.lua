-- guildBossSys: the guild boss fight's times and state for the role's guild.
-- Only the functions the C# code calls; its windows are Lua windows not in the repository.

guildBossSys = {}
local this = guildBossSys

this.m_endTime = 0
this.m_redPoint = false

function guildBossSys.SetGuildBossEndTime(endTime)
    this.m_endTime = endTime
end

function guildBossSys.CheckNeedRedPoint()
    return this.m_redPoint
end
