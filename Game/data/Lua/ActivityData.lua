-- ActivityData: the activities open to the role and the reward multiples they give.
-- Only the functions the C# code calls. With no activity open every multiple is 1 and there is
-- nothing to pick.

ActivityData = {}
local this = ActivityData

this.m_acts = {}              -- open activities: { type, multipleType, multiple, ... }
this.m_charge = {}            -- continuous charge activity index -> { charged, chargedNum, picked }
this.m_newComerGiftEndTime = 0
this.m_hasNewServerShouChong = false
this.m_hasChunjiehongbao = false

-- The activities of one type.
function ActivityData.Data(actType)
    local list = {}
    for _, act in ipairs(this.m_acts) do
        if act.type == actType then
            table.insert(list, act)
        end
    end
    return list
end

-- The reward multiple of a multiple type: the largest an open activity gives, else 1.
function ActivityData.GetMultipleByType(multipleType)
    local multiple = 1
    for _, act in ipairs(this.m_acts) do
        if act.multipleType == multipleType and act.multiple > multiple then
            multiple = act.multiple
        end
    end
    return multiple
end

local function Charge(actIndex)
    return this.m_charge[actIndex] or {}
end

function ActivityData.CheckContinuousChargeCharged(actIndex, isOlderPlayer)
    return Charge(actIndex).charged == true
end

function ActivityData.GetContinuousChargeChargedNum(actIndex, isOlderPlayer)
    return Charge(actIndex).chargedNum or 0
end

function ActivityData.CheckContinuousChargePicked(actIndex, isOlderPlayer)
    return Charge(actIndex).picked == true
end

function ActivityData.GetNewComerOnlineGiftEndTime()
    return this.m_newComerGiftEndTime
end

function ActivityData.HasNewServerShouChongAct()
    return this.m_hasNewServerShouChong
end

function ActivityData.CheckHasChunjiehongbao()
    return this.m_hasChunjiehongbao
end

-- Asks for the open activities, then raises eventType (the activity pop-up builds its list on it).
function ActivityData.ReqDataCallbackEvent(eventType)
    LuaSysRoot.ReqThenRaise("activity_info", eventType)
end
