-- MagicWeaponSys: the role's magic weapons (fabao) and their parts, as the C# side reads them.
-- Only the functions the C# code calls. The weapons, parts and use choices are the role's own
-- data; a role with no magic weapon has none of them.

MagicWeaponSys = {}
local this = MagicWeaponSys

this.m_curUseSysID = 0        -- the card system the role plays in now (0: main city)
this.m_useBySys = {}          -- card system -> magic weapon id in use there
this.m_weapons = {}           -- magic weapon id -> { id, level, attr = { hp, attack, ... }, buffs = { buff id, ... } }
this.m_parts = {}             -- parts in the bag: { uid, id, num, canAdvUp, hasBetter }
this.m_hideMW = false

local ATTR_KEYS = { "hp", "attack", "defense", "magicDefense", "hit", "dodge", "crit" }

function MagicWeaponSys.SetCurUseSysID(sysID)
    this.m_curUseSysID = sysID
end

function MagicWeaponSys.GetCurUseSysID()
    return this.m_curUseSysID
end

function MagicWeaponSys.GetUseMagicWeaponByCardSysType(sysID)
    return this.m_useBySys[sysID] or 0
end

function MagicWeaponSys.GetUseMagicWeaponID()
    return this.GetUseMagicWeaponByCardSysType(this.m_curUseSysID)
end

function MagicWeaponSys.IsHideMW()
    return this.m_hideMW
end

-- The attributes of all the role's magic weapons, summed.
function MagicWeaponSys.GetSelfTotalAttribute()
    return LuaSysRoot.SumAttr(this.m_weapons, ATTR_KEYS)
end

-- The buffs of the given magic weapons, in one list.
local function BuffList(weapons)
    local list = {}
    for _, mw in pairs(weapons) do
        for _, buffID in ipairs(mw.buffs) do
            table.insert(list, buffID)
        end
    end
    return list
end

function MagicWeaponSys.GetSelfMagicWeaponAllBuffList()
    return BuffList(this.m_weapons)
end

-- The buffs of the magic weapon in use.
function MagicWeaponSys.GetSelfMagicWeaponBuffList()
    return BuffList({ this.m_weapons[this.GetUseMagicWeaponID()] })
end

function MagicWeaponSys.GetMWPartsForCS()
    local list = {}
    for _, part in ipairs(this.m_parts) do
        table.insert(list, { uid = part.uid, id = part.id, num = part.num })
    end
    return list
end

local function FindPart(uid)
    for _, part in ipairs(this.m_parts) do
        if part.uid == uid then
            return part
        end
    end
    return nil
end

function MagicWeaponSys.CheckAPartCanAdvUpByUid(uid)
    local part = FindPart(uid)
    return part ~= nil and part.canAdvUp == true
end

function MagicWeaponSys.CheckMagicHasBetterPartByUid(uid)
    local part = FindPart(uid)
    return part ~= nil and part.hasBetter == true
end

function MagicWeaponSys.CheckMagicWeaponISActive(mwID)
    return this.m_weapons[mwID] ~= nil
end

-- Asks for the role's magic weapons; the main city waits for the answer (LuaNetCallBack) when they are open.
function MagicWeaponSys.ReqMagicWeaponInfos()
    LuaSysRoot.ReqThenRaise("magic_weapon_info", EEventType.LuaNetCallBack)
end
