-- LuaSysRoot: the first Lua system GameRoot adds. Here only what the other Lua systems' scripts
-- share; the C# code calls none of it.

LuaSysRoot = {}

-- The attributes named by keys, summed over the entries (each with attr = { key = value, ... }).
function LuaSysRoot.SumAttr(entries, keys)
    local total = {}
    for _, key in ipairs(keys) do
        total[key] = 0
        for _, entry in pairs(entries) do
            total[key] = total[key] + (entry.attr[key] or 0)
        end
    end
    return total
end
