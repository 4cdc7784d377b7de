// 背包部位定义
public class PackDefine
{
    // 时装部位，值为 EquipPos 中对应的装备位
    public enum _packPart
    {
        PART_FASHION_HEAD = 1,
        PART_FASHION_WEAPEN = 9,
    }
}
