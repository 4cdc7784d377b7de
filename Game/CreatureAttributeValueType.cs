/// <summary>
/// 生物属性的来源，根据该来源完成属性的计算工作
/// </summary>
public enum CreatureAttributeValueType
{
    /// <summary>
    /// Values are explicit and run from 0 to 27 without gaps; a new source would take 28.
    /// </summary>
    Original                = 0,    //该生物的原初属性
    Debug                   = 1,    //调试模式下的属性加成
    CardWeaponAttribute     = 2,    //武魂属性
    CardAdvanceAttribute    = 3,    //武将阶级属性
    CardWakeUpAttribute     = 4,    //武将觉醒时属性
    BuffEffect              = 5,    //buff的属性加成
    WeaponValue             = 6,    //武器提供的伤害值
    Constellation           = 7,    //星座
    Equip                   = 8,    //装备
    Avatar                  = 9,    //专属
    Wing                    = 10,   //翅膀
    GemAdd                  = 11,   //宝石加成
    CardBroAdd              = 12,   //同门加成
    PhalanxAdd              = 13,   //战术属性
    Result                  = 14,   //各属性值相加后的结果
    Total                   = 15,   //各属性值加上基础部分（不返回给客户端）
    /// <summary>
    /// In ten-thousandths, so 10000 stands for 100% and 500 for 5%.
    /// </summary>
    TotalScale              = 16,   //总属性值的万分比
    TempTotalScale          = 17,   //临时总属性加成
    PetAdd                  = 18,   //武将宝宝
    FuWenAdd                = 19,   //武将符文
    TitleAdd                = 20,   //称号
    WingSignAdd             = 21,   //翅膀纹章
    RideAdd                 = 22,   //坐骑
    CaculateBuffEffect      = 23,   //客户端计算buff的属性加成
    MagicWeaponAdd          = 24,   //前武魂
    CaculateTotal           = 25,   //排序后的总属性
    CardBurnSoulAttribute = 26,//武将附灵
    WeaponAvatarAdd = 27, //神兵衣橱,
    /// <summary>
    /// Base has the same value as Original (0), so the two are one value at run time: ToString,
    /// switches and dictionary keys cannot tell them apart, and both in one switch would be
    /// duplicate case labels.
    /// </summary>
    Base = Original,
    /// <summary>
    /// BuffAdd is the same value as BuffEffect (5).
    /// </summary>
    BuffAdd = BuffEffect,
    /// <summary>
    /// FinalValue is the same value as TotalScale (16), so it is also read in ten-thousandths.
    /// </summary>
    FinalValue = TotalScale,
    /// <summary>
    /// LevelAdd and SpecialAdd take 31 and 32 explicitly, so 28 to 30 have no name in this enum.
    /// </summary>
    LevelAdd = 31,
    SpecialAdd = 32,
}
