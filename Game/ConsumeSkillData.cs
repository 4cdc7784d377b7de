/// <summary>
/// Builds per-skill usage state from a combo's skill: cost per use, recovery rate and use count,
/// tagged with weapon type, weapon set and skill key. With a null combo the defaults stay: cost 1,
/// zero uses, weapon type and set -1.
/// </summary>
public class ConsumeSkillData
{
    public float m_consumeValue = 1f;
    public float m_recoverySpeed;
    public float m_recoveryValue;
    public int m_totalConsumeTime;
    public int m_currentConsumeTime;
    public int m_weaponType = -1;
    public int m_weaponSet = -1;

    public EvalueVector2 m_consumenVector2 = new EvalueVector2(0f, 0f);

    public string m_skillKey;

    public string m_uiButtonRoot;
    public string m_uiButtonConver;
    public string m_energyBtn;

    public ConsumeSkillData(CCombo combo, int weaponType, int weaponSet, string skillKey)
    {
        if(combo != null)
        {
            m_consumeValue          = combo.m_skill.m_consumeValue;
            // Cost divided by cooldown: for cost 2 and cooldown 4 this gives 0.5 per time unit.
            m_recoverySpeed         = m_consumeValue / combo.m_skill.m_coolDownTime;
            // The cast truncates, so a total of 10 with cost 3 gives 3 uses.
            m_totalConsumeTime      = (int)(combo.m_skill.m_consumeTotalValue / combo.m_skill.m_consumeValue);
            // Starts with every use available.
            m_currentConsumeTime    = m_totalConsumeTime;
            m_weaponType            = weaponType;
            m_weaponSet             = weaponSet;
            m_skillKey              = skillKey;
        }
    }
}
