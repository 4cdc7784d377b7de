/// <summary>
/// Text-table ids of the sworn-brother and attribute texts.
/// </summary>
public enum TextSetFlag
{
    TSF_AT,
    TSF_ArmorBreak,
    TSF_Brother_ActiveNum,
    TSF_Brother_ActiveRelation,
    TSF_Brother_ActiveUpgradeNeedAttr,
    TSF_Brother_CanActiveNeedLevel,
    TSF_Brother_FightValue,
    TSF_Brother_RelationEffect,
    TSF_Brother_RelationTitle,
    TSF_Check,
    TSF_CheckMore,
    TSF_Constellation,
    TSF_Def,
    TSF_GemAttribute,
    TSF_HP,
    TSF_Int,
    TSF_MagicDef,
    TSF_Str,
    TSF_UpgradeCap,
}
