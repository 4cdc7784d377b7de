-- RTPVP_DragonTigerSys: the live dragon-tiger team fight, and RTPVP_DragonTigerData, the team the
-- role is in. Only the functions the C# code calls.

RTPVP_DragonTigerData = {}
RTPVP_DragonTigerData.m_team = {}   -- role ids of the role's team, the role included

function RTPVP_DragonTigerData.SelfIsInTeam()
    return next(RTPVP_DragonTigerData.m_team) ~= nil
end

RTPVP_DragonTigerSys = {}

function RTPVP_DragonTigerSys.CanBeInvited()
    return not RTPVP_DragonTigerData.SelfIsInTeam()
end

function RTPVP_DragonTigerSys.SomeOneBattleLeave(rid)
    local team = RTPVP_DragonTigerData.m_team
    for i, id in ipairs(team) do
        if id == rid then
            table.remove(team, i)
            return
        end
    end
end
