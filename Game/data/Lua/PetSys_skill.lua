-- PetSys_skill: the role's pets' stars, names, models, skills and attributes.
-- Only the functions the C# code calls. A role with no pet adds no attribute.

PetSys_skill = {}
local this = PetSys_skill

this.m_pets = {}              -- pet id -> { name, modelName, star, skills = { skill id, ... }, attr = { maxHP, attack, ... } }
this.m_curPetID = 0

local ATTR_KEYS = { "maxHP", "attack", "defense", "magicDefense", "hit", "dodge", "crit" }

function PetSys_skill.GetCurPetID()
    return this.m_curPetID
end

function PetSys_skill.GetStarNum(petID)
    local pet = this.m_pets[petID]
    return pet and pet.star or 0
end

function PetSys_skill.GetName(petID)
    local pet = this.m_pets[petID]
    return pet and pet.name
end

function PetSys_skill.GetModelName(petID)
    local pet = this.m_pets[petID]
    return pet and pet.modelName
end

function PetSys_skill.GetOpenSkillList(petID)
    local pet = this.m_pets[petID]
    return pet and pet.skills or {}
end

-- The attributes all the role's pets add, summed.
function PetSys_skill.GetAllPetAttr()
    return LuaSysRoot.SumAttr(this.m_pets, ATTR_KEYS)
end
