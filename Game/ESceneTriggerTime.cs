/// <summary>
/// When a scene trigger fires.
/// </summary>
public enum ESceneTriggerTime
{
    AUTO_TRIGGER_TIME,
    AllMonsterDie,
    AnimPlayedEnd,
    EncounterMonster,
    PlayerInScene,
}
