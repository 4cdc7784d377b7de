-- PetSys: the role's pets, which one follows in each card system, and the pet equipment.
-- Only the functions the C# code calls. A role with no pet has none following or in battle.

PetSys = {}
local this = PetSys

this.m_pets = {}              -- pet id -> { id, icon, equipLv, score, slots, equips = { client id, ... } }
this.m_followSysID = 0        -- the follow system (card team) chosen now
this.m_followBySys = {}       -- follow system -> pet id following there
this.m_battleID = 0           -- the pet in battle by default
this.m_curShowPetID = 0
this.m_feedWinState = 0
this.m_starSp = {}            -- pet id -> the stars object a window shows for it

function PetSys.SetFollowSysID(sysID)
    this.m_followSysID = sysID
end

function PetSys.GetFollowSysPetID(sysID)
    return this.m_followBySys[sysID] or 0
end

function PetSys.GetCurFollowPetID()
    return this.GetFollowSysPetID(this.m_followSysID)
end

function PetSys.GetCurBattleID()
    return this.m_battleID
end

function PetSys.SetCurShowPet(petID)
    this.m_curShowPetID = petID
end

function PetSys.GetCurShowPetID()
    return this.m_curShowPetID
end

function PetSys.SetFeedWinState(state)
    this.m_feedWinState = state
end

function PetSys.SetStarSp(petID, window, stars)
    this.m_starSp[petID] = stars
end

function PetSys.GetPetIcon(petID)
    local pet = this.m_pets[petID]
    return pet and pet.icon
end

function PetSys.GetEquipLv(petID)
    local pet = this.m_pets[petID]
    return pet and pet.equipLv or 0
end

function PetSys.GetMaxScorePetID()
    local maxID, maxScore = 0, -1
    for id, pet in pairs(this.m_pets) do
        if pet.score > maxScore then
            maxID, maxScore = id, pet.score
        end
    end
    return maxID
end

-- The pet equipment the role's pets wear: client id -> pet id.
function PetSys.GetPetEquipTable()
    local equips = {}
    for id, pet in pairs(this.m_pets) do
        for _, clientID in ipairs(pet.equips) do
            equips[clientID] = id
        end
    end
    return equips
end

function PetSys.CheckPetHasEquip(equipID)
    return this.GetPetEquipTable()[equipID] ~= nil
end

-- True when every pet wears a full set (and there is a pet at all).
function PetSys.CheckFullEquip()
    local any = false
    for _, pet in pairs(this.m_pets) do
        if #pet.equips < pet.slots then
            return false
        end
        any = true
    end
    return any
end

-- Asks for the role's pets; the main city waits for the answer (LuaNetCallBack) when pets are open.
function PetSys.SendPetNetReq()
    LuaSysRoot.ReqThenRaise("pet_info", EEventType.LuaNetCallBack)
end
