-- checkinData: the role's daily sign-in record. Only the functions the C# code calls.

checkinData = {}
local this = checkinData

this.m_totalCount = 0         -- days signed in all
this.m_curSeries = 0          -- days signed in a row up to now
this.m_maxSeries = 0          -- the longest run of days signed in a row

function checkinData.GetSignTotalCount()
    return this.m_totalCount
end

function checkinData.GetCurSignSeries()
    return this.m_curSeries
end

function checkinData.GetSignMaxSeries()
    return this.m_maxSeries
end
