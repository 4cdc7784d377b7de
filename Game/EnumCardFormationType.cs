/// <summary>
/// Where a card formation is used; the number in a name is its value.
/// </summary>
public enum EnumCardFormationType
{
    Expidition1 = 1,
    TrialTowel6 = 6,
    Expidition7 = 7,
    ReBlackMarket10 = 10,
    SelectEnemy12 = 12,
    StateMachine16 = 16,
    CampCollect17 = 17,
    Invade18 = 18,
    Dungeon21 = 21,
    BridgeDef22 = 22,
}
