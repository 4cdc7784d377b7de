/// <summary>
/// Returns how many team slots the account level unlocks, 0 to 3, testing the highest threshold
/// first. A missing threshold reads as 0 through ConstantsData, which any non-negative level meets.
/// </summary>
class TortaDorCardsCommon
{
    public static int GetOpenPos()
    {
        if (CAccMgr.Instance.Level >= ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount3Lv))
        {
            return 3;
        }
 
        if(CAccMgr.Instance.Level >= ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount2Lv))
        {
            return 2;
        }
        
        if(CAccMgr.Instance.Level >= ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount1Lv))
        {
            return 1;
        }
                    
        return 0;
    }

}
