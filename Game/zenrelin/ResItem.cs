namespace zenrelin
{
    public partial class ResItem
    {
        // 品质，与 ITEM_QUALITY 同值
        public enum QUALITY
        {
            RED = 10,
        }

        // 穿戴部位，与 EquipPos 同值
        public enum Wear_Place
        {
            Cloth = 4,
            Leg = 7,
            Shoe = 8,
        }
    }
}
