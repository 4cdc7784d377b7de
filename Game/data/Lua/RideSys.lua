-- RideSys: the role's rides (horses) and which one follows in each card system. The C# side
-- reaches it through GetData(name, ...) for values and CSharpCall(name, ...) for changes.
-- Only the functions the C# code calls. A role with no ride has none following and adds no attribute.

RideSys = {}
local this = RideSys

this.m_horses = {}            -- horse id -> { id, icon, equipLv, skillID, attr = { MaxHP, Attack, ... } }
this.m_curSysID = 0           -- the follow system (card team) chosen now
this.m_followBySys = {}       -- follow system -> horse id following there
this.m_battleID = 0           -- the horse ridden by default
this.m_starSp = {}            -- horse id -> the stars object a window shows for it

local ATTR_KEYS = { "MaxHP", "Attack", "Defense", "MagicDefense", "Hit", "Dodge", "Crit" }

local Data = {}
local Call = {}

-- A name not written here is logged and gives nothing, as a missing Lua function is.
local function Dispatch(funcs, name, ...)
    if funcs[name] == nil then
        print("Lua function RideSys." .. name .. " not exists")
        return
    end
    return funcs[name](...)
end

function RideSys.GetData(name, ...)
    return Dispatch(Data, name, ...)
end

function RideSys.CSharpCall(name, ...)
    return Dispatch(Call, name, ...)
end

function Call.SetCurSysID(sysID)
    this.m_curSysID = sysID
end

function Call.SetStarSp(horseID, stars, window)
    this.m_starSp[horseID] = stars
end

function Data.GetCurFollowSysHorseID(sysID)
    return this.m_followBySys[sysID] or 0
end

function Data.GetCurBattleID()
    return this.m_battleID
end

local function CurHorse()
    local id = Data.GetCurFollowSysHorseID(this.m_curSysID)
    if id == 0 then
        id = this.m_battleID
    end
    return this.m_horses[id]
end

function Data.GetCurHorseObj()
    return CurHorse()
end

function Data.GetCurSysSkillID()
    local horse = CurHorse()
    return horse and horse.skillID or 0
end

function Data.GetIcon(horseID)
    local horse = this.m_horses[horseID]
    return horse and horse.icon
end

function Data.GetEquipLv(horseID)
    local horse = this.m_horses[horseID]
    return horse and horse.equipLv or 0
end

-- The attributes all the role's rides add, summed.
function Data.GetTotalAttr()
    return LuaSysRoot.SumAttr(this.m_horses, ATTR_KEYS)
end

-- Another player's rides (their horseOne list): a horse's attributes come from the ride feature's own
-- tables by its id, level and star, which are not here, so they add nothing.
function Data.GetOtherPlayerHorseTotalAttr(horses)
    return LuaSysRoot.SumAttr({}, ATTR_KEYS)
end

-- Asks for the role's rides; the main city waits for the answer (LuaNetCallBack) when rides are open.
function Call.RequestRideSysInfo()
    LuaSysRoot.ReqThenRaise("ride_info", EEventType.LuaNetCallBack)
end
