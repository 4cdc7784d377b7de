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

-- Sends a client Lua request (CS_LOGIC_CMD_CLIENT_LUA: the request's name and its arguments as a Lua
-- table's text) and, on the reply, raises eventType for the C# side that waits on it.
function LuaSysRoot.ReqThenRaise(cmd, eventType)
    local req = tortador.CSClientLuaReq.New()
    req.cmd = cmd
    req.body = "{}"
    local body = tortador.CSPackageBody.New()
    body.clientLuaReq = req
    WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_CLIENT_LUA, body, function(msg)
        WrapSys.Instance:EventSys_AddEvent(eventType, nil, nil)
    end, nil, false)
end
