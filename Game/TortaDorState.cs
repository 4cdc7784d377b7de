/// <summary>
/// Which quality tips the sale quality window shows.
/// </summary>
public enum TortaDorState
{
    equip_decompose_quality_tips,
    equip_reconstruct_quality_tips,
    equip_remelt_quality_tips,
    equip_sale_quality_tips,
    equip_strength_quality_tips,
    fuwen_strength_quality_tips,
}
