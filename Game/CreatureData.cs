/*
 * Keeps each combat attribute of a creature as a CreatureValue whose source slots are combined by
 * formula into stored Total and CaculateTotal values. Writing a source slot with SetValue,
 * AddValue or MinusValue replaces its number and normally reruns RefreshValue to rebuild the
 * totals. When the buff slot changed, the refresh first clamps BuffEffect into CaculateBuffEffect,
 * and the write may then be reported to the real-time PVP system. CreatureData registers each
 * attribute instance in a double or a float map. GetAttr hands out the live instance, SetAttr
 * copies another instance's source slots and refreshes once, and the single-slot helpers convert
 * through double.
 */
using System;
using System.Collections.Generic;
using static PSkillSys;

/// <summary>
/// Holds every combat attribute of one creature. HP-type attributes use double, the rest use float.
/// Each attribute is stored in exactly one of the two maps, keyed by its attribute type.
/// </summary>
public class CreatureData
{
    /// <summary>
    /// One attribute is kept as many named contributions, all stored in m_datas under their
    /// value-type key. Total and CaculateTotal are derived from the others, so writing a source
    /// slot through SetValue, AddValue or MinusValue rebuilds both.
    /// </summary>
    public class CreatureValue<T>
    {
        /// <summary>
        /// Public name string that SetValue compares with "_m_currentHP". The (T, T) constructor
        /// never assigns it, so there it stays null and that instance never takes the current-HP
        /// early return. The (name, type) constructor stores whatever string the owner passes, and
        /// nothing else in this class reads it.
        /// </summary>
        public string m_name;
        /// <summary>
        /// Chooses the bound pair in ModefyCaculateBuffEffect and is passed as the attribute id in
        /// every PVP report this instance sends. The (T, T) constructor never sets it, so such an
        /// instance carries the enum's default value into both the clamp switch and OnAttrChanged.
        /// </summary>
        private CreatureAttributeType m_creatureAttrType;
        /// <summary>
        /// When true, RefreshValue copies Result into Total and skips both the buff clamp and the
        /// CaculateTotal write. When false, Total comes from GetTotal. It has no initializer, so it
        /// starts false.
        /// </summary>
        private bool m_useResultValue;

        /// <summary>
        /// After Init, the backing fields below are reached only through this map, so it is the
        /// real store. Every property, GetValue, GetCValue and SetValue indexes it by the value
        /// type cast to int. The map is public, so code outside the class can replace an entry,
        /// which detaches the matching field from all of these paths.
        /// </summary>
        public Dictionary<int, EvalueData<T>> m_datas;
        /// <summary>
        /// Receives the clamped buff from ModefyCaculateBuffEffect on each BuffEffect refresh.
        /// GetTotal(true) adds this slot into Total in place of the raw buff, while BuffEffect
        /// itself keeps the unclamped amount.
        /// </summary>
        private EvalueData<T> _m_caculateEffectValue = new EvalueData<T>();
        private EvalueData<T> _m_originalValue = new EvalueData<T>();
        private EvalueData<T> _m_debug = new EvalueData<T>();

        private EvalueData<T> _m_cardWeaponAttributeValue = new EvalueData<T>();
        private EvalueData<T> _m_cardAdvanceAttributeValue = new EvalueData<T>();
        private EvalueData<T> _m_cardWakeUpAttributeValue = new EvalueData<T>();
        private EvalueData<T> _m_cardBurnSoulAttributeValue = new EvalueData<T>();
        private EvalueData<T> _m_buffEffectValue = new EvalueData<T>();
        private EvalueData<T> _m_weaponValue = new EvalueData<T>();
        private EvalueData<T> _m_constellationValue = new EvalueData<T>();
        private EvalueData<T> _m_equipValue = new EvalueData<T>();
        private EvalueData<T> _m_avatarValue = new EvalueData<T>();
        private EvalueData<T> _m_wingValue = new EvalueData<T>();
        private EvalueData<T> _m_gemAddValue = new EvalueData<T>();
        private EvalueData<T> _m_cardBroAddValue = new EvalueData<T>();
        private EvalueData<T> _m_phalanxAddValue = new EvalueData<T>();

        /// <summary>
        /// Total starts at whatever the EvalueData default constructor gives. On an instance built
        /// with (name, type) it stays there until the first refreshing write, because that
        /// constructor runs Init without a refresh.
        /// </summary>
        private EvalueData<T> _m_totalValue = new EvalueData<T>();
        //我的最终属性加成（表现端为1）
        private EvalueData<T> _m_totalScale = new EvalueData<T>(1);
        //我的临时属性加成（表现端为0）
        private EvalueData<T> _m_tempTotalScale = new EvalueData<T>(0);

        /// <summary>
        /// Result is not a term of GetTotal and is never derived here. It reaches Total only
        /// through the m_useResultValue branch of RefreshValue.
        /// </summary>
        private EvalueData<T> _m_resultValue = new EvalueData<T>();
        private EvalueData<T> _m_petAddValue = new EvalueData<T>();
        private EvalueData<T> _m_fuwenAddValue = new EvalueData<T>();
        private EvalueData<T> _m_titleAddValue = new EvalueData<T>();

        private EvalueData<T> _m_wingSignValue = new EvalueData<T>();
        private EvalueData<T> _m_rideValue = new EvalueData<T>();
        private EvalueData<T> _m_magicWeaponValue = new EvalueData<T>();
        private EvalueData<T> _m_weaponAvatarVaue = new EvalueData<T>();
        /// <summary>
        /// CaculateTotal holds GetTotal(false), the same formula with the raw BuffEffect in place
        /// of the clamped one.
        /// </summary>
        private EvalueData<T> _m_caculateTotalValue = new EvalueData<T>();

        #region 属性
        /// <summary>
        /// Each property below maps one value type to its slot. Reading returns the slot's number.
        /// Writing goes through the full SetValue path with change type None and rid 0, so it
        /// refreshes the totals and may send a PVP report like any other write.
        /// </summary>
        public T m_originalValue
        {
            get { return GetValue(CreatureAttributeValueType.Original).m_value; }
            set { SetValue(CreatureAttributeValueType.Original, value, AttrChangeType.None); }
        }
        public T m_debug
        {
            get { return GetValue(CreatureAttributeValueType.Debug).m_value; }
            // Debug is a full term of GetTotal and is scaled like any source, so a value left in
            // this slot changes Total and CaculateTotal.
            set { SetValue(CreatureAttributeValueType.Debug, value, AttrChangeType.None); }
        }
        public T m_cardWeaponAttrbuteValue
        {
            get { return GetValue(CreatureAttributeValueType.CardWeaponAttribute).m_value; }
            // The four card attribute slots are flat terms like equipment, and none of them is
            // multiplied by CardBroAdd.
            set { SetValue(CreatureAttributeValueType.CardWeaponAttribute, value, AttrChangeType.None); }
        }
        public T m_cardAdvanceAttributeValue
        {
            get { return GetValue(CreatureAttributeValueType.CardAdvanceAttribute).m_value; }
            set { SetValue(CreatureAttributeValueType.CardAdvanceAttribute, value, AttrChangeType.None); }
        }
        public T m_cardWakeUpAttributeValue
        {
            get { return GetValue(CreatureAttributeValueType.CardWakeUpAttribute).m_value; }
            set { SetValue(CreatureAttributeValueType.CardWakeUpAttribute, value, AttrChangeType.None); }
        }
        public T m_cardBurnSoulAttributeValue
        {
            get { return GetValue(CreatureAttributeValueType.CardBurnSoulAttribute).m_value; }
            set { SetValue(CreatureAttributeValueType.CardBurnSoulAttribute, value, AttrChangeType.None); }
        }

        /// <summary>
        /// GetTotal(false) already includes the raw BuffEffect, and it is subtracted again here
        /// after scaling. With TotalScale 1 and TempTotalScale 0, Original 100 and buff 20: 120 -
        /// 20 = 100.
        /// </summary>
        public double GetTotalValueExceptBuffect()
        {
            // The subtraction is not scaled, so the buff is removed exactly only when TotalScale
            // is 1 and TempTotalScale is 0. With TotalScale 2, Original 100 and buff 20: (100 +
            // 20) * 2 - 20 = 220, not 200. The ratio bounds in the clamp are built from this
            // value, so a scale change also moves them at the next clamp.
            return GetTotal(false).ToDouble() - GetValue(CreatureAttributeValueType.BuffEffect).ToDouble();
        }
        //计算出来的BUff影响值，范围在配值表格所配的上下限
        private void ModefyCaculateBuffEffect(T value)
        {
            // Attribute types not listed in the switch keep these float-range bounds. In effect
            // they are not clamped, but their buff value is still copied into CaculateBuffEffect.
            double upLine = float.MaxValue;
            // The double CurrentHP instance has no case below, so its buff is limited only by
            // these float-range bounds. MaxHP, the other double attribute, has its own case.
            double downLine = float.MinValue;
            switch (m_creatureAttrType)
            {
                case CreatureAttributeType.BuffDamageAdd:
                    {
                        // Bounds are looked up from the constants table by id on every clamp, with
                        // the upper id first in each pair, so a changed table row applies from the
                        // next BuffEffect refresh on. In these absolute cases the bounds are in
                        // the attribute's own units and do not depend on any slot.
                        upLine = ConstantsData.GetValue(800308);
                        downLine = ConstantsData.GetValue(800309);
                        break;
                    }
                case CreatureAttributeType.BuffAttackedDamageAdd:
                    {
                        upLine = ConstantsData.GetValue(800310);
                        downLine = ConstantsData.GetValue(800311);
                        break;
                    }
                // For defence, crit value, max HP and move speed, the table values are ratios of
                // the total without buff. The other cases use absolute table values. Example: if
                // the table gives 0.5 and -0.5 and the unbuffed total is 200, a buff of +150 is
                // cut to +100 and a buff of -150 is raised to -100.
                case CreatureAttributeType.PhysicalDefense:
                    {
                        // Each bound calls GetTotalValueExceptBuffect again, and nothing is
                        // written between the two calls, so both see the same total. A negative
                        // unbuffed total flips the pair. With table values 0.5 and -0.5 and a
                        // total of -200, the upper bound is -100 and the lower is 100, and because
                        // the upper bound is applied last, every buff ends at -100.
                        upLine = ConstantsData.GetValue(800312) * GetTotalValueExceptBuffect();
                        downLine = ConstantsData.GetValue(800313) * GetTotalValueExceptBuffect();
                        break;
                    }
                case CreatureAttributeType.MagicDefense:
                    {
                        upLine = ConstantsData.GetValue(800314) * GetTotalValueExceptBuffect();
                        downLine = ConstantsData.GetValue(800315) * GetTotalValueExceptBuffect();
                        break;
                    }
                case CreatureAttributeType.BuffAddHitRate:
                    {
                        upLine = ConstantsData.GetValue(800316);
                        downLine = ConstantsData.GetValue(800317);
                        break;
                    }
                case CreatureAttributeType.DodgeRate:
                    {
                        upLine = ConstantsData.GetValue(800318);
                        downLine = ConstantsData.GetValue(800319);
                        break;
                    }
                case CreatureAttributeType.CritRate:
                    {
                        // With absolute bounds, for example a pair of 0.3 and -0.3, a buff of 0.5
                        // is stored as 0.3 in CaculateBuffEffect while BuffEffect keeps 0.5. Only
                        // Total sees the limited value.
                        upLine = ConstantsData.GetValue(800320);
                        downLine = ConstantsData.GetValue(800321);
                        break;
                    }
                case CreatureAttributeType.CritValueRate:
                    {
                        upLine = ConstantsData.GetValue(800322) * GetTotalValueExceptBuffect();
                        downLine = ConstantsData.GetValue(800323) * GetTotalValueExceptBuffect();
                        break;
                    }
                case CreatureAttributeType.MaxHP:
                    {
                        // If the unbuffed max HP is 0, both bounds are 0 and every buff, positive
                        // or negative, is stored as 0 in CaculateBuffEffect. Total then ignores
                        // the buff while CaculateTotal still adds it.
                        upLine = ConstantsData.GetValue(800324) * GetTotalValueExceptBuffect();
                        downLine = ConstantsData.GetValue(800325) * GetTotalValueExceptBuffect();
                        break;
                    }
                case CreatureAttributeType.MoveSpeed:
                    {
                        upLine = ConstantsData.GetValue(800328) * GetTotalValueExceptBuffect();
                        downLine = ConstantsData.GetValue(800329) * GetTotalValueExceptBuffect();
                        break;
                    }
                case CreatureAttributeType.BuffTenacity:
                    {
                        upLine = ConstantsData.GetValue(800330);
                        downLine = ConstantsData.GetValue(800331);
                        break;
                    }
                case CreatureAttributeType.EndDamageAdd:
                    {
                        upLine = ConstantsData.GetValue(800332);
                        downLine = ConstantsData.GetValue(800333);
                        break;
                    }
                default:
                    break;

            }
            // The clamp reads the stored BuffEffect slot and works in double for both float and
            // double attributes, matching the bounds, which are already double.
            double fvalue = GetValue(CreatureAttributeValueType.BuffEffect).ToDouble();
            if (fvalue != Double.NaN)
            {
                // The lower bound is applied first and the upper bound second. If a table row
                // gives a lower bound above the upper bound, the upper bound wins.
                if (fvalue < downLine)
                {
                    fvalue = downLine;
                }
                if (fvalue > upLine)
                {
                    fvalue = upLine;
                }
                // The clamped double is converted back to T, so a float attribute loses precision
                // here. It is stored with refresh left at its default. Because CaculateBuffEffect
                // is not Total or CaculateTotal, storing it refreshes again from this slot, which
                // does not re-enter the clamp.
                SetValue(CreatureAttributeValueType.CaculateBuffEffect, (T)Convert.ChangeType(fvalue, typeof(T)), AttrChangeType.None);
            }

        }

        public T m_buffEffecValue
        {
            get { return GetValue(CreatureAttributeValueType.BuffEffect).m_value; }
            // Only writes tagged BuffEffect rerun the clamp, so setting the buff here or through
            // SetValue(BuffEffect, ...) keeps CaculateBuffEffect in step. A value written straight
            // into CaculateBuffEffect is replaced at the next buff refresh.
            set { SetValue(CreatureAttributeValueType.BuffEffect, value, AttrChangeType.None); }
        }

        // 神兵附加值
        public T m_weaponValue
        {
            // Like the other flat sources that follow, this slot enters GetTotal once as a plain
            // term. CardBroAdd does not scale it, but TotalScale and TempTotalScale do.
            get { return GetValue(CreatureAttributeValueType.WeaponValue).m_value; }
            set { SetValue(CreatureAttributeValueType.WeaponValue, value, AttrChangeType.None); }
        }
        // 星宿附加值
        public T m_constellationValue
        {
            get { return GetValue(CreatureAttributeValueType.Constellation).m_value; }
            set { SetValue(CreatureAttributeValueType.Constellation, value, AttrChangeType.None); }
        }

        //装备加成
        public T m_equipValue
        {
            get { return GetValue(CreatureAttributeValueType.Equip).m_value; }
            set { SetValue(CreatureAttributeValueType.Equip, value, AttrChangeType.None); }
        }

        //avatar加成
        public T m_avatarValue
        {
            get { return GetValue(CreatureAttributeValueType.Avatar).m_value; }
            set { SetValue(CreatureAttributeValueType.Avatar, value, AttrChangeType.None); }
        }

        //翅膀加成
        public T m_wingValue
        {
            get { return GetValue(CreatureAttributeValueType.Wing).m_value; }
            set { SetValue(CreatureAttributeValueType.Wing, value, AttrChangeType.None); }
        }


        //宝石附加
        public T m_gemAddValue
        {
            get { return GetValue(CreatureAttributeValueType.GemAdd).m_value; }
            set { SetValue(CreatureAttributeValueType.GemAdd, value, AttrChangeType.None); }
        }

        //卡牌提升附加
        public T m_cardBroAddValue
        {
            // CardBroAdd is never summed itself and only multiplies Original. With Original 0 it
            // has no effect, and with Original 100 a value of 0.2 adds 20 before scaling.
            get { return GetValue(CreatureAttributeValueType.CardBroAdd).m_value; }
            set { SetValue(CreatureAttributeValueType.CardBroAdd, value, AttrChangeType.None); }
        }

        //阵法附加
        public T m_phalanxAddValue
        {
            get { return GetValue(CreatureAttributeValueType.PhalanxAdd).m_value; }
            set { SetValue(CreatureAttributeValueType.PhalanxAdd, value, AttrChangeType.None); }
        }

        public T m_totalValue
        {
            get { return GetValue(CreatureAttributeValueType.Total).m_value; }
            // Writing Total stores the number without a refresh. It holds only until the next
            // refreshing write to any other slot, which replaces it with GetTotal(true).
            set { SetValue(CreatureAttributeValueType.Total, value, AttrChangeType.None); }
        }

        // 最终的加成值
        public T m_totalScale
        {
            get { return GetValue(CreatureAttributeValueType.TotalScale).m_value; }
            // TotalScale multiplies the whole sum, and a write here refreshes. With a sum of 200
            // and TempTotalScale 0, setting 0.5 gives Total 100.
            set { SetValue(CreatureAttributeValueType.TotalScale, value, AttrChangeType.None); }
        }

        // 临时的加成值
        public T m_tempTotalScale
        {
            get { return GetValue(CreatureAttributeValueType.TempTotalScale).m_value; }
            // TempTotalScale enters as (1 + value). At TotalScale 1, a value of 0.5 raises a sum
            // of 200 to 300, and -1 brings Total to 0.
            set { SetValue(CreatureAttributeValueType.TempTotalScale, value, AttrChangeType.None); }
        }

        //防止溢出
        public T m_resultValue
        {
            get { return GetValue(CreatureAttributeValueType.Result).m_value; }
            // Setting Result refreshes, but with m_useResultValue false the refresh rebuilds Total
            // from GetTotal, which leaves Result out, so Total does not change.
            set { SetValue(CreatureAttributeValueType.Result, value, AttrChangeType.None); }
        }

        public T m_petAddValue
        {
            get { return GetValue(CreatureAttributeValueType.PetAdd).m_value; }
            set { SetValue(CreatureAttributeValueType.PetAdd, value, AttrChangeType.None); }
        }

        public T m_fuwenAddValue
        {
            get { return GetValue(CreatureAttributeValueType.FuWenAdd).m_value; }
            set { SetValue(CreatureAttributeValueType.FuWenAdd, value, AttrChangeType.None); }
        }

        public T m_titleAddValue
        {
            get { return GetValue(CreatureAttributeValueType.TitleAdd).m_value; }
            set { SetValue(CreatureAttributeValueType.TitleAdd, value, AttrChangeType.None); }
        }

        //翅膀铭文附加
        public T m_wingSignAddValue
        {
            get { return GetValue(CreatureAttributeValueType.WingSignAdd).m_value; }
            set { SetValue(CreatureAttributeValueType.WingSignAdd, value, AttrChangeType.None); }
        }

        //坐骑加成
        public T m_rideAddValue
        {
            get { return GetValue(CreatureAttributeValueType.RideAdd).m_value; }
            set { SetValue(CreatureAttributeValueType.RideAdd, value, AttrChangeType.None); }
        }

        //武器道具加成
        public T m_MagicWeaponAddValue
        {
            get { return GetValue(CreatureAttributeValueType.MagicWeaponAdd).m_value; }
            set { SetValue(CreatureAttributeValueType.MagicWeaponAdd, value, AttrChangeType.None); }
        }

        //武器道具加成
        public T m_WeaponAvatarAddValue
        {
            get { return GetValue(CreatureAttributeValueType.WeaponAvatarAdd).m_value; }
            set { SetValue(CreatureAttributeValueType.WeaponAvatarAdd, value, AttrChangeType.None); }
        }
        #endregion
        //根据类型设置值
        //HP这类属性，每次设置的时候，总值都是实时更新的。这里使用设计上不太合理，不过改起来时间成本太大，不准备改了。
        public CreatureValue(T originalValue, T buffValue)
        {
            // Init must come first, because m_datas has no initializer and SetValue indexes it.
            // The SetValue call already refreshes, so the RefreshValue after it recomputes the
            // same totals. This SetValue also runs the PVP check with rid 0 and change type None.
            Init();
            SetValue(CreatureAttributeValueType.Original, originalValue, AttrChangeType.None);
            RefreshValue(CreatureAttributeValueType.Original);
        }
        public CreatureValue(string name, CreatureAttributeType cat)
        {
            // The name matters for behaviour: SetValue compares it with "_m_currentHP".
            m_name = name;
            m_creatureAttrType = cat;
            Init();
        }
        /// <summary>
        /// Init builds a new map each time, pointing at the same backing fields. Every value type
        /// read later must be added here, because the GetValue indexer throws for a missing key.
        /// Dictionary.Add throws if a key is added twice.
        /// </summary>
        public void Init()
        {
            // Calling Init again builds a new map over the same field objects, so every slot keeps
            // its current value.
            m_datas = new Dictionary<int, EvalueData<T>>();
            m_datas.Add((int)CreatureAttributeValueType.Original, _m_originalValue);
            m_datas.Add((int)CreatureAttributeValueType.Debug, _m_debug);
            m_datas.Add((int)CreatureAttributeValueType.CardWeaponAttribute, _m_cardWeaponAttributeValue);
            m_datas.Add((int)CreatureAttributeValueType.CardAdvanceAttribute, _m_cardAdvanceAttributeValue);
            m_datas.Add((int)CreatureAttributeValueType.CardWakeUpAttribute, _m_cardWakeUpAttributeValue);
            m_datas.Add((int)CreatureAttributeValueType.CardBurnSoulAttribute, _m_cardBurnSoulAttributeValue);
            m_datas.Add((int)CreatureAttributeValueType.BuffEffect, _m_buffEffectValue);
            m_datas.Add((int)CreatureAttributeValueType.WeaponValue, _m_weaponValue);
            m_datas.Add((int)CreatureAttributeValueType.Constellation, _m_constellationValue);
            m_datas.Add((int)CreatureAttributeValueType.Equip, _m_equipValue);
            m_datas.Add((int)CreatureAttributeValueType.Avatar, _m_avatarValue);
            m_datas.Add((int)CreatureAttributeValueType.Wing, _m_wingValue);
            m_datas.Add((int)CreatureAttributeValueType.GemAdd, _m_gemAddValue);
            m_datas.Add((int)CreatureAttributeValueType.CardBroAdd, _m_cardBroAddValue);
            m_datas.Add((int)CreatureAttributeValueType.PhalanxAdd, _m_phalanxAddValue);
            m_datas.Add((int)CreatureAttributeValueType.Result, _m_resultValue);
            m_datas.Add((int)CreatureAttributeValueType.Total, _m_totalValue);
            m_datas.Add((int)CreatureAttributeValueType.CaculateTotal, _m_caculateTotalValue); //不带上其他产生的buff影响的值
            m_datas.Add((int)CreatureAttributeValueType.TotalScale, _m_totalScale);
            m_datas.Add((int)CreatureAttributeValueType.TempTotalScale, _m_tempTotalScale);
            m_datas.Add((int)CreatureAttributeValueType.PetAdd, _m_petAddValue);
            m_datas.Add((int)CreatureAttributeValueType.FuWenAdd, _m_fuwenAddValue);
            m_datas.Add((int)CreatureAttributeValueType.TitleAdd, _m_titleAddValue);
            m_datas.Add((int)CreatureAttributeValueType.WingSignAdd, _m_wingSignValue);
            m_datas.Add((int)CreatureAttributeValueType.RideAdd, _m_rideValue);
            m_datas.Add((int)CreatureAttributeValueType.MagicWeaponAdd, _m_magicWeaponValue);
            m_datas.Add((int)CreatureAttributeValueType.WeaponAvatarAdd, _m_weaponAvatarVaue);
            m_datas.Add((int)CreatureAttributeValueType.CaculateBuffEffect, _m_caculateEffectValue);  //计算得出来的BUff影响值


        }

        //不带CreatureAttributeType.CaculateTotal类型的设置函数
        public void SetValue(CreatureAttributeValueType type, T value, AttrChangeType changeType = AttrChangeType.None, int changeID = 0, long attackerRid = 0, long attackedRid = 0)
        {
            // A plain T is wrapped in TortaDorNumber and forwarded with refresh enabled.
            TortaDorNumber<T> evalue = new TortaDorNumber<T>(value);
            SetValue(type, evalue, changeType, changeID, attackerRid, attackedRid);
        }
        // 不带refreshValue参数的设置属性的接口，将按照默认的refreshValue为true处理
        public void SetValue(
            CreatureAttributeValueType type,
            EvalueData<T> value,
            AttrChangeType changeType,
            int changeID = 0,
            long attackerRid = 0,
            long attackedRid = 0)
        {
            // Only the number inside the EvalueData is passed on. The container itself is never
            // stored.
            SetValue(type, value.m_value, changeType, changeID, attackerRid, attackedRid);
        }

        //设置属性的接口
        /*
         * 1、type，设置的属性类型
         * 2、value，设置的属性值
         * 3、changeType，导致该属性产生变换的原因，比如是来源于Buff影响?还是装备令属性改变？
         * 4、changeID，比如Buff的影响，changeID是buffID
         * 5、changerRid，改变者的ID
         * 6、refreshValue，是否刷新完整的总属性值，如果下次会继续Set值的话，那这次的刷新总属性是没有意义的
         *  ，这时，把这个变量设置为false，下次再Set就为true，大大的节省计算值
         */
        public void SetValue(
            CreatureAttributeValueType type,
            TortaDorNumber<T> value,
            AttrChangeType changeType,
            int changeID = 0,
            long attackerRid = 0,
            long attackedRid = 0,
            bool refreshValue = true)
        {
            // The old and new values are both read as double so the PVP report can carry the
            // delta. The delta is taken from the stored slot, not from the argument.
            double beforeValue = m_datas[(int)type].m_value.ToDouble();
            // Only the number inside the stored EvalueData is replaced. The container stays in the
            // map, so a reference obtained through GetCValue keeps seeing current values.
            m_datas[(int)type].m_value = value;
            double afterValue = m_datas[(int)type].m_value.ToDouble();

            // Total and CaculateTotal are outputs of RefreshValue, which writes them through this
            // same method. Letting them trigger RefreshValue again would recurse without end, so
            // they are stored as given and never cause a refresh.
            switch (type)
            {
                case CreatureAttributeValueType.Total:
                case CreatureAttributeValueType.CaculateTotal:
                    break;
                default:
                    // SetAttr passes refreshValue false for every slot it copies, then refreshes
                    // once at the end. A single-slot caller keeps the default true, so Total is
                    // always current after one call.
                    if (refreshValue) RefreshValue(type);
                    break;
            }

            // Only the current-HP instance is constructed with the name "_m_currentHP", so
            // renaming that field's name string silently disables this branch. When current HP
            // goes from a negative value up to exactly zero, the method returns before the
            // real-time PVP check. That change is never reported, although Total has already been
            // refreshed above.
            if (beforeValue < 0 && afterValue == 0 && m_name == "_m_currentHP")
            {
                return;
            }

            // A report is sent only when the PVP system accepts this attacker and change type, and
            // the value actually moved. Setting the same value twice reports nothing. The reported
            // delta is after minus before, so a drop of 30 reports -30 together with the new
            // absolute value.
            if (RealTimePVPSys.Instance.CheckPvpToEnemy(attackerRid, changeType) && afterValue != beforeValue)
            {
                RealTimePVPSys.Instance.OnAttrChanged(m_creatureAttrType, type, afterValue - beforeValue, afterValue, changeType, changeID, attackerRid, attackedRid);
            }
        }
        //获取属性的接口
        public TortaDorNumber<T> GetValue(CreatureAttributeValueType type)
        {
            // The Dictionary indexer throws KeyNotFoundException for a value type that Init did
            // not register. Every property getter and every GetTotal term goes through this
            // lookup.
            return m_datas[(int)type].m_value;
        }

        //加属性的接口
        public void AddValue(CreatureAttributeValueType type, T value, AttrChangeType changeType, int changeID = 0, long attackerRid = 0, long attackedRid = 0)
        {
            double beforeValue = m_datas[(int)type].m_value.ToDouble();
            TortaDorNumber<T> evalue = new TortaDorNumber<T>(value);
            // The stored number is replaced by the sum. Before and after are read around it so the
            // report carries the change that was actually stored.
            m_datas[(int)type].m_value += evalue;
            double afterValue = m_datas[(int)type].m_value.ToDouble();
            switch (type)
            {
                // Adding to Total or CaculateTotal changes the stored output without a refresh,
                // and the next refresh from another slot overwrites it.
                case CreatureAttributeValueType.Total:
                case CreatureAttributeValueType.CaculateTotal:
                    break;
                default:
                    // Unlike SetValue, AddValue has no refreshValue flag. Every call refreshes, so
                    // a batch of additions recomputes the totals once per call.
                    RefreshValue(type);
                    break;
            }

            // There is no current-HP early return here. On the instance named "_m_currentHP",
            // adding 5 to -5 gives 0, and that change is still reported if the PVP check accepts
            // it.
            if (RealTimePVPSys.Instance.CheckPvpToEnemy(attackerRid, changeType) && afterValue != beforeValue)
            {
                RealTimePVPSys.Instance.OnAttrChanged(m_creatureAttrType, type, afterValue - beforeValue, afterValue, changeType, changeID, attackerRid, attackedRid);
            }
        }
        //减属性的接口
        public void MinusValue(CreatureAttributeValueType type, T value, AttrChangeType changeType, int changeID = 0, long attackerRid = 0, long attackedRid = 0)
        {
            double beforeValue = m_datas[(int)type].m_value.ToDouble();
            TortaDorNumber<T> evalue = new TortaDorNumber<T>(value);
            // Subtraction mirrors AddValue. From 100, subtracting 30 stores 70 and reports a delta
            // of -30 with the value 70, and a negative argument raises the slot.
            m_datas[(int)type].m_value -= evalue;
            double afterValue = m_datas[(int)type].m_value.ToDouble();
            switch (type)
            {
                case CreatureAttributeValueType.Total:
                case CreatureAttributeValueType.CaculateTotal:
                    break;
                default:
                    // Every call refreshes, and like AddValue, MinusValue has no current-HP early
                    // return.
                    RefreshValue(type);
                    break;
            }

            if (RealTimePVPSys.Instance.CheckPvpToEnemy(attackerRid, changeType) && afterValue != beforeValue)
            {
                RealTimePVPSys.Instance.OnAttrChanged(m_creatureAttrType, type, afterValue - beforeValue, afterValue, changeType, changeID, attackerRid, attackedRid);
            }
        }

        /// <summary>
        /// This returns the stored container itself, not its number, so changes made through it
        /// skip the refresh and the PVP report.
        /// </summary>
        public EvalueData<T> GetCValue(CreatureAttributeValueType type)
        {
            return m_datas[(int)type];
        }

        //内部刷新最后的值的接口
        public void RefreshValue(CreatureAttributeValueType type)
        {
            // Result is copied into Total as it is. The buff clamp and the CaculateTotal write are
            // both skipped, so CaculateTotal keeps its previous value.
            if (m_useResultValue)
            {
                SetValue(CreatureAttributeValueType.Total, GetValue(CreatureAttributeValueType.Result), AttrChangeType.None, 0, 0, 0);
            }
            else
            {
                //计算出来的BUff影响值，范围在配值表格所配的上下限
                if (type == CreatureAttributeValueType.BuffEffect)
                {
                    // The clamp runs before either total because GetTotal(true) reads
                    // CaculateBuffEffect. It runs only when the refreshed slot is BuffEffect. For
                    // the ratio-bound attributes, a later change to another slot therefore leaves
                    // the clamped buff as computed against the earlier unbuffed total until the
                    // buff is refreshed again.
                    ModefyCaculateBuffEffect(m_buffEffecValue);
                }

                // total = (getvalue * (1 + cardbro) +...) * totalscale * (1 + temptotalscale)
                //1) 实际值
                SetValue(CreatureAttributeValueType.Total, GetTotal(true), AttrChangeType.None, 0, 0, 0);
                //2) 不带有Buff影响的实际值
                SetValue(CreatureAttributeValueType.CaculateTotal, GetTotal(false), AttrChangeType.None, 0, 0, 0);
            }
        }

        //根据buff影响计算总值
        TortaDorNumber<T> GetTotal(bool useCaculate)
        {
            // With useCaculate true the clamped CaculateBuffEffect is used, otherwise the raw
            // BuffEffect.
            var caculateBuffEffect = GetValue(CreatureAttributeValueType.CaculateBuffEffect);
            if (!useCaculate)
            {
                caculateBuffEffect = GetValue(CreatureAttributeValueType.BuffEffect);
            }

            // Original is the only term multiplied by (1 + CardBroAdd). The flat sources, the buff
            // term and Debug are added after that. The whole sum is multiplied by TotalScale and
            // then by (1 + TempTotalScale). Example: Original 100, CardBroAdd 0.2, Equip 30, buff
            // 10, TotalScale 1, TempTotalScale 0.5 gives (100 * 1.2 + 30 + 10) * 1 * 1.5 = 240. A
            // TotalScale of 0 zeroes the total whatever the sources hold.
            TortaDorNumber<T> totalValue = (
                    GetValue(CreatureAttributeValueType.Original) * (TortaDorNumUtil.ToTortaDorNumber<T>(1) + GetValue(CreatureAttributeValueType.CardBroAdd))
                    + GetValue(CreatureAttributeValueType.CardWeaponAttribute) + GetValue(CreatureAttributeValueType.CardAdvanceAttribute)
                + GetValue(CreatureAttributeValueType.CardWakeUpAttribute) + GetValue(CreatureAttributeValueType.CardBurnSoulAttribute)
                    + GetValue(CreatureAttributeValueType.Equip) + GetValue(CreatureAttributeValueType.WeaponValue) + GetValue(CreatureAttributeValueType.Constellation)
                    + GetValue(CreatureAttributeValueType.Avatar) + GetValue(CreatureAttributeValueType.Wing) + GetValue(CreatureAttributeValueType.GemAdd)
                    + GetValue(CreatureAttributeValueType.PhalanxAdd) + caculateBuffEffect + GetValue(CreatureAttributeValueType.PetAdd) + GetValue(CreatureAttributeValueType.FuWenAdd)
                    + GetValue(CreatureAttributeValueType.TitleAdd) + GetValue(CreatureAttributeValueType.WingSignAdd) + GetValue(CreatureAttributeValueType.RideAdd) + GetValue(CreatureAttributeValueType.MagicWeaponAdd) + GetValue(CreatureAttributeValueType.WeaponAvatarAdd)
                    + GetValue(CreatureAttributeValueType.Debug)) * GetValue(CreatureAttributeValueType.TotalScale) * (TortaDorNumUtil.ToTortaDorNumber<T>(1) + GetValue(CreatureAttributeValueType.TempTotalScale));
            // GetTotal writes nothing, so calling it alone changes no slot and sends no report.
            return totalValue;
        }
    }

    public string m_name;

    #region 属性
    /// <summary>
    /// Starts at 1 and is read and written in this class only through the base m_level accessors.
    /// </summary>
    protected int m_Level = 1;
    /// <summary>
    /// Virtual so that subclasses can supply their own level.
    /// </summary>
    public virtual int m_level { get { return m_Level; } set { m_Level = value; } }
    public int m_shape = 1;

    /// <summary>
    /// These name strings are not unique, and only "_m_currentHP" is compared by CreatureValue.
    /// </summary>
    private CreatureValue<double> _m_maxHP = new CreatureValue<double>("m_maxHp", CreatureAttributeType.MaxHP);
    private CreatureValue<double> _m_currentHP = new CreatureValue<double>("_m_currentHP", CreatureAttributeType.CurrentHP);
    private CreatureValue<float> _m_physicalAttack = new CreatureValue<float>("m_physicalAttack", CreatureAttributeType.PhysicalAttack);
    private CreatureValue<float> _m_physicalDefense = new CreatureValue<float>("m_physicalDefense", CreatureAttributeType.PhysicalDefense);
    private CreatureValue<float> _m_magicDefense = new CreatureValue<float>("m_magicDefense", CreatureAttributeType.MagicDefense);
    private CreatureValue<float> _m_hit = new CreatureValue<float>("m_hit", CreatureAttributeType.Hit);
    private CreatureValue<float> _m_dodge = new CreatureValue<float>("m_dodge", CreatureAttributeType.Dodge);
    private CreatureValue<float> _m_crit = new CreatureValue<float>("m_crit", CreatureAttributeType.Crit);
    private CreatureValue<float> _m_moveSpeed = new CreatureValue<float>("m_speed", CreatureAttributeType.MoveSpeed);
    private CreatureValue<float> _m_parry = new CreatureValue<float>("m_parry", CreatureAttributeType.Parry);
    private CreatureValue<float> _m_buffDamageAdd = new CreatureValue<float>("m_buffDamageAttack", CreatureAttributeType.BuffDamageAdd);
    private CreatureValue<float> _m_buffAttackedDamageAdd = new CreatureValue<float>("m_buffAttackedDamage", CreatureAttributeType.BuffAttackedDamageAdd);
    private CreatureValue<float> _m_critRate = new CreatureValue<float>("m_critRate", CreatureAttributeType.CritRate);
    private CreatureValue<float> _m_dodgeRate = new CreatureValue<float>("m_dodgeRate", CreatureAttributeType.DodgeRate);
    private CreatureValue<float> _m_cardBuffDamage = new CreatureValue<float>("m_buffEffect", CreatureAttributeType.CardBuffDamage);
    private CreatureValue<float> _m_paBodyDamage = new CreatureValue<float>("m_paBodyDamage", CreatureAttributeType.PaBodyDamage);
    private CreatureValue<float> _m_shieldValue = new CreatureValue<float>("m_shieldValue", CreatureAttributeType.ShieldValue);
    private CreatureValue<float> _m_buffAddHitRate = new CreatureValue<float>("m_buffAddHitRate", CreatureAttributeType.BuffAddHitRate);
    private CreatureValue<float> _m_buffTenacity = new CreatureValue<float>("m_buffTenacity", CreatureAttributeType.BuffTenacity);
    private CreatureValue<float> _m_critValueRate = new CreatureValue<float>("m_critValueRate", CreatureAttributeType.CritValueRate);
    private CreatureValue<float> _m_endDamageAdd = new CreatureValue<float>("m_endDamageAdd", CreatureAttributeType.EndDamageAdd);
    private CreatureValue<float> _m_avoidHurt = new CreatureValue<float>("m_parry", CreatureAttributeType.AvoidHurt);
    private CreatureValue<float> _m_easyHurt = new CreatureValue<float>("m_parry", CreatureAttributeType.EasyHurt);
    private CreatureValue<float> _m_parryNew = new CreatureValue<float>("m_parry", CreatureAttributeType.ParryNew);
    private CreatureValue<float> _m_breakUp = new CreatureValue<float>("m_parry", CreatureAttributeType.BreakUp);

    public CreatureValue<float> m_avoidHurt
    {
        // GetAttr returns the registered instance itself, so a caller can change this creature's
        // slots through the returned object with SetValue, AddValue or MinusValue.
        get { return GetAttr<float>(CreatureAttributeType.AvoidHurt); }
        // Assigning copies the given object's source slots into the registered instance and
        // refreshes once. The assigned object is not kept, so later edits to it do not reach this
        // creature.
        set { SetAttr<float>(CreatureAttributeType.AvoidHurt, value); }
    }

    public CreatureValue<float> m_easyHurt
    {
        get { return GetAttr<float>(CreatureAttributeType.EasyHurt); }
        set { SetAttr<float>(CreatureAttributeType.EasyHurt, value); }
    }

    public CreatureValue<float> m_parryNew
    {
        get { return GetAttr<float>(CreatureAttributeType.ParryNew); }
        set { SetAttr<float>(CreatureAttributeType.ParryNew, value); }
    }

    public CreatureValue<float> m_breakUp
    {
        get { return GetAttr<float>(CreatureAttributeType.BreakUp); }
        set { SetAttr<float>(CreatureAttributeType.BreakUp, value); }
    }

    public CreatureValue<float> m_buffTenacity
    {
        get { return GetAttr<float>(CreatureAttributeType.BuffTenacity); }
        set { SetAttr<float>(CreatureAttributeType.BuffTenacity, value); }
    }
    
    public CreatureValue<double> m_maxHP
    {
        get { return GetAttr<double>(CreatureAttributeType.MaxHP); }
        // Assigning here copies into the MaxHP instance only. Current HP is a separate instance
        // and is left as it was, even if it now exceeds the new maximum.
        set { SetAttr<double>(CreatureAttributeType.MaxHP, value); }
    }
    /// <summary>
    /// Reads the refreshed Total and truncates it toward zero, so 99.9 becomes 99. Writing sets
    /// Original, which refreshes Total through the normal path.
    /// </summary>
    public long m_currentHP
    {
        get { return (long)GetAttr<double>(CreatureAttributeType.CurrentHP).m_totalValue; }
        // A long converts implicitly to double but not to int, so this calls the double overload
        // of SetAttrValue. The value goes into Original and is read back as Total. With every
        // other source at 0 and scales 1 and 0, setting 100 reads 100, but an Equip slot of 20 on
        // current HP makes it read 120.
        set { SetAttrValue(CreatureAttributeType.CurrentHP, CreatureAttributeValueType.Original, value, AttrChangeType.None); }
    }
    public CreatureValue<float> m_physicalAttack
    {
        get { return GetAttr<float>(CreatureAttributeType.PhysicalAttack); }
        set { SetAttr<float>(CreatureAttributeType.PhysicalAttack, value); }
    }
    public CreatureValue<float> m_physicalDefense
    {
        get { return GetAttr<float>(CreatureAttributeType.PhysicalDefense); }
        set { SetAttr<float>(CreatureAttributeType.PhysicalDefense, value); }
    }
    public CreatureValue<float> m_magicDefense
    {
        get { return GetAttr<float>(CreatureAttributeType.MagicDefense); }
        set { SetAttr<float>(CreatureAttributeType.MagicDefense, value); }
    }
    public CreatureValue<float> m_hit
    {
        get { return GetAttr<float>(CreatureAttributeType.Hit); }
        set { SetAttr<float>(CreatureAttributeType.Hit, value); }
    }
    public CreatureValue<float> m_dodge
    {
        get { return GetAttr<float>(CreatureAttributeType.Dodge); }
        set { SetAttr<float>(CreatureAttributeType.Dodge, value); }
    }
    public CreatureValue<float> m_crit
    {
        get { return GetAttr<float>(CreatureAttributeType.Crit); }
        set { SetAttr<float>(CreatureAttributeType.Crit, value); }
    }
    public CreatureValue<float> m_moveSpeed
    {
        get { return GetAttr<float>(CreatureAttributeType.MoveSpeed); }
        set { SetAttr<float>(CreatureAttributeType.MoveSpeed, value); }
    }
    public CreatureValue<float> m_parry
    {
        get { return GetAttr<float>(CreatureAttributeType.Parry); }
        set { SetAttr<float>(CreatureAttributeType.Parry, value); }
    }

    /// <summary>
    /// Has no initializer and is not set by the constructor, so it is null until assigned.
    /// </summary>
    public List<PSkillTree> m_skill_tree_list;

    public CreatureValue<float> m_buffDamageAdd
    {
        get { return GetAttr<float>(CreatureAttributeType.BuffDamageAdd); }
        set { SetAttr<float>(CreatureAttributeType.BuffDamageAdd, value); }
    }

    public CreatureValue<float> m_buffAttackedDamageAdd
    {
        get { return GetAttr<float>(CreatureAttributeType.BuffAttackedDamageAdd); }
        set { SetAttr<float>(CreatureAttributeType.BuffAttackedDamageAdd, value); }
    }

    public CreatureValue<float> m_critRate
    {
        get { return GetAttr<float>(CreatureAttributeType.CritRate); }
        set { SetAttr<float>(CreatureAttributeType.CritRate, value); }
    }

    public CreatureValue<float> m_dodgeRate
    {
        get { return GetAttr<float>(CreatureAttributeType.DodgeRate); }
        set { SetAttr<float>(CreatureAttributeType.DodgeRate, value); }
    }
    public CreatureValue<float> m_cardBuffDamage
    {
        get { return GetAttr<float>(CreatureAttributeType.CardBuffDamage); }
        set { SetAttr<float>(CreatureAttributeType.CardBuffDamage, value); }
    }
    public CreatureValue<float> m_paBodyDamage
    {
        get { return GetAttr<float>(CreatureAttributeType.PaBodyDamage); }
        set { SetAttr<float>(CreatureAttributeType.PaBodyDamage, value); }
    }
    public CreatureValue<float> m_shieldValue
    {
        get { return GetAttr<float>(CreatureAttributeType.ShieldValue); }
        set { SetAttr<float>(CreatureAttributeType.ShieldValue, value); }
    }
    public CreatureValue<float> m_buffAddHitRate
    {
        get { return GetAttr<float>(CreatureAttributeType.BuffAddHitRate); }
        set { SetAttr<float>(CreatureAttributeType.BuffAddHitRate, value); }
    }
    public CreatureValue<float> m_critValueRate
    {
        get { return GetAttr<float>(CreatureAttributeType.CritValueRate); }
        set { SetAttr<float>(CreatureAttributeType.CritValueRate, value); }
    }

    public CreatureValue<float> m_endDamageAdd
    {
        get { return GetAttr<float>(CreatureAttributeType.EndDamageAdd); }
        set { SetAttr<float>(CreatureAttributeType.EndDamageAdd, value); }
    }

    /// <summary>
    /// Both maps are keyed by the attribute type cast to int. They are public, so an attribute
    /// added outside Init is picked up by every lookup below.
    /// </summary>
    public Dictionary<int, CreatureValue<double>> m_doubleValues = new Dictionary<int, CreatureValue<double>>();
    public Dictionary<int, CreatureValue<float>> m_floatValues = new Dictionary<int, CreatureValue<float>>();
    #endregion
    

    public CreatureData()
    {
        // Field initializers run before this body, so every attribute instance exists when Init
        // registers it.
        Init();
    }
    /// <summary>
    /// The attribute type decides which map and which numeric type hold the value. GetAttr, SetAttr
    /// and the value helpers depend on this split.
    /// </summary>
    void Init()
    {
        m_doubleValues.Add((int)CreatureAttributeType.MaxHP, _m_maxHP);
        m_doubleValues.Add((int)CreatureAttributeType.CurrentHP, _m_currentHP);

        // Every attribute other than the two HP values is registered here. GetAttr for these needs
        // T float, and SetAttrValue narrows doubles for them.
        m_floatValues.Add((int)CreatureAttributeType.PhysicalAttack, _m_physicalAttack);
        m_floatValues.Add((int)CreatureAttributeType.PhysicalDefense, _m_physicalDefense);
        m_floatValues.Add((int)CreatureAttributeType.MagicDefense, _m_magicDefense);
        m_floatValues.Add((int)CreatureAttributeType.Hit, _m_hit);
        m_floatValues.Add((int)CreatureAttributeType.Dodge, _m_dodge);
        m_floatValues.Add((int)CreatureAttributeType.Crit, _m_crit);
        m_floatValues.Add((int)CreatureAttributeType.MoveSpeed, _m_moveSpeed);
        m_floatValues.Add((int)CreatureAttributeType.Parry, _m_parry);
        m_floatValues.Add((int)CreatureAttributeType.BuffDamageAdd, _m_buffDamageAdd);
        m_floatValues.Add((int)CreatureAttributeType.BuffAttackedDamageAdd, _m_buffAttackedDamageAdd);
        m_floatValues.Add((int)CreatureAttributeType.CritRate, _m_critRate);
        m_floatValues.Add((int)CreatureAttributeType.DodgeRate, _m_dodgeRate);
        m_floatValues.Add((int)CreatureAttributeType.CardBuffDamage, _m_cardBuffDamage);
        m_floatValues.Add((int)CreatureAttributeType.PaBodyDamage, _m_paBodyDamage);
        m_floatValues.Add((int)CreatureAttributeType.ShieldValue, _m_shieldValue);
        m_floatValues.Add((int)CreatureAttributeType.BuffAddHitRate, _m_buffAddHitRate);
        m_floatValues.Add((int)CreatureAttributeType.BuffTenacity, _m_buffTenacity);
        m_floatValues.Add((int)CreatureAttributeType.CritValueRate, _m_critValueRate);
        m_floatValues.Add((int)CreatureAttributeType.EndDamageAdd, _m_endDamageAdd);
        m_floatValues.Add((int)CreatureAttributeType.AvoidHurt, _m_avoidHurt);
        m_floatValues.Add((int)CreatureAttributeType.EasyHurt, _m_easyHurt);
        m_floatValues.Add((int)CreatureAttributeType.ParryNew, _m_parryNew);
        m_floatValues.Add((int)CreatureAttributeType.BreakUp, _m_breakUp);
    }

    /// <summary>
    /// T must match the map the attribute lives in. Convert.ChangeType returns the object unchanged
    /// only when it already has the requested type, otherwise it throws InvalidCastException. The
    /// method returns null for a type that is in neither map.
    /// </summary>
    public CreatureValue<T> GetAttr<T>(CreatureAttributeType type)
    {
        CreatureValue<T> val = null;
        // ContainsKey guards each indexer, so an unregistered key never reaches it and GetAttr
        // does not throw for it.
        if (m_doubleValues.ContainsKey((int)type))
        {
            CreatureValue<double> ret = m_doubleValues[(int)type];
            val = (CreatureValue<T>)Convert.ChangeType(ret, typeof(CreatureValue<T>));
        }
        // The maps are checked one after the other without else. Init puts no type in both, so at
        // most one branch assigns val.
        if (m_floatValues.ContainsKey((int)type))
        {
            CreatureValue<float> ret = m_floatValues[(int)type];
            val = (CreatureValue<T>)Convert.ChangeType(ret, typeof(CreatureValue<T>));
        }

        return val;
    }
    /// <summary>
    /// The rids are int here and are widened to long when passed on. An unregistered type does
    /// nothing.
    /// </summary>
    public void SetAttr<T>(CreatureAttributeType type, CreatureValue<T> value, AttrChangeType changeType = AttrChangeType.None, int changeID = 0, int attackerRid = 0, int attackedRid = 0)
    {
        // A null value throws before any slot is written, because the conversion and the first
        // cv.GetValue both run before the first SetValue call.
        if (m_doubleValues.ContainsKey((int)type))
        {
            // The same T rule as GetAttr applies to the incoming value.
            CreatureValue<double> cv = (CreatureValue<double>)Convert.ChangeType(value, typeof(CreatureValue<double>));
            // Every slot is copied from the given value with refresh off. Each copy may still send
            // its own PVP report, because the report does not depend on refresh.
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.Original, cv.GetValue(CreatureAttributeValueType.Original), changeType, changeID, attackerRid, attackedRid, false);
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.Debug, cv.GetValue(CreatureAttributeValueType.Debug), changeType, changeID, attackerRid, attackedRid, false);
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.CardWeaponAttribute, cv.GetValue(CreatureAttributeValueType.CardWeaponAttribute), changeType, changeID, attackerRid, attackedRid, false);
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.CardAdvanceAttribute, cv.GetValue(CreatureAttributeValueType.CardAdvanceAttribute), changeType, changeID, attackerRid, attackedRid, false);
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.CardWakeUpAttribute, cv.GetValue(CreatureAttributeValueType.CardWakeUpAttribute), changeType, changeID, attackerRid, attackedRid, false);
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.CardBurnSoulAttribute, cv.GetValue(CreatureAttributeValueType.CardBurnSoulAttribute), changeType, changeID, attackerRid, attackedRid, false);
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.BuffEffect, cv.GetValue(CreatureAttributeValueType.BuffEffect), changeType, changeID, attackerRid, attackedRid, false);
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.WeaponValue, cv.GetValue(CreatureAttributeValueType.WeaponValue), changeType, changeID, attackerRid, attackedRid, false);
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.Constellation, cv.GetValue(CreatureAttributeValueType.Constellation), changeType, changeID, attackerRid, attackedRid, false);
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.Equip, cv.GetValue(CreatureAttributeValueType.Equip), changeType, changeID, attackerRid, attackedRid, false);
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.Avatar, cv.GetValue(CreatureAttributeValueType.Avatar), changeType, changeID, attackerRid, attackedRid, false);
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.Wing, cv.GetValue(CreatureAttributeValueType.Wing), changeType, changeID, attackerRid, attackedRid, false);
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.GemAdd, cv.GetValue(CreatureAttributeValueType.GemAdd), changeType, changeID, attackerRid, attackedRid, false);
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.CardBroAdd, cv.GetValue(CreatureAttributeValueType.CardBroAdd), changeType, changeID, attackerRid, attackedRid, false);
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.PhalanxAdd, cv.GetValue(CreatureAttributeValueType.PhalanxAdd), changeType, changeID, attackerRid, attackedRid, false);
            // Result is copied as data. It affects Total only when m_useResultValue is set on the
            // receiving instance.
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.Result, cv.GetValue(CreatureAttributeValueType.Result), changeType, changeID, attackerRid, attackedRid, false);
            // Total and CaculateTotal copied here are replaced by the refresh below.
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.Total, cv.GetValue(CreatureAttributeValueType.Total), changeType, changeID, attackerRid, attackedRid, false);
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.CaculateTotal, cv.GetValue(CreatureAttributeValueType.CaculateTotal), changeType, changeID, attackerRid, attackedRid, false);
            // Both scale slots are copied too, so the source's TotalScale and TempTotalScale
            // replace this creature's. A source with TotalScale 0 gives Total 0 after the refresh.
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.TotalScale, cv.GetValue(CreatureAttributeValueType.TotalScale), changeType, changeID, attackerRid, attackedRid, false);
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.TempTotalScale, cv.GetValue(CreatureAttributeValueType.TempTotalScale), changeType, changeID, attackerRid, attackedRid, false);
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.PetAdd, cv.GetValue(CreatureAttributeValueType.PetAdd), changeType, changeID, attackerRid, attackedRid, false);
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.FuWenAdd, cv.GetValue(CreatureAttributeValueType.FuWenAdd), changeType, changeID, attackerRid, attackedRid, false);
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.TitleAdd, cv.GetValue(CreatureAttributeValueType.TitleAdd), changeType, changeID, attackerRid, attackedRid, false);
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.WingSignAdd, cv.GetValue(CreatureAttributeValueType.WingSignAdd), changeType, changeID, attackerRid, attackedRid, false);
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.RideAdd, cv.GetValue(CreatureAttributeValueType.RideAdd), changeType, changeID, attackerRid, attackedRid, false);
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.MagicWeaponAdd, cv.GetValue(CreatureAttributeValueType.MagicWeaponAdd), changeType, changeID, attackerRid, attackedRid, false);
            // CaculateBuffEffect is not in this list. The refresh below recomputes it from the
            // copied BuffEffect.
            m_doubleValues[(int)type].SetValue(CreatureAttributeValueType.WeaponAvatarAdd, cv.GetValue(CreatureAttributeValueType.WeaponAvatarAdd), changeType, changeID, attackerRid, attackedRid, false);
            // One refresh from BuffEffect reruns the buff clamp and rebuilds both totals from all
            // copied slots.
            m_doubleValues[(int)type].RefreshValue(CreatureAttributeValueType.BuffEffect);
        }
        if (m_floatValues.ContainsKey((int)type))
        {
            // The conversion comes first, so if it fails, no slot of the float instance is
            // touched.
            CreatureValue<float> cv = (CreatureValue<float>)Convert.ChangeType(value, typeof(CreatureValue<float>));
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.Original, cv.GetValue(CreatureAttributeValueType.Original), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.Debug, cv.GetValue(CreatureAttributeValueType.Debug), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.CardWeaponAttribute, cv.GetValue(CreatureAttributeValueType.CardWeaponAttribute), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.CardAdvanceAttribute, cv.GetValue(CreatureAttributeValueType.CardAdvanceAttribute), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.CardWakeUpAttribute, cv.GetValue(CreatureAttributeValueType.CardWakeUpAttribute), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.CardBurnSoulAttribute, cv.GetValue(CreatureAttributeValueType.CardBurnSoulAttribute), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.BuffEffect, cv.GetValue(CreatureAttributeValueType.BuffEffect), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.WeaponValue, cv.GetValue(CreatureAttributeValueType.WeaponValue), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.Constellation, cv.GetValue(CreatureAttributeValueType.Constellation), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.Equip, cv.GetValue(CreatureAttributeValueType.Equip), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.Avatar, cv.GetValue(CreatureAttributeValueType.Avatar), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.Wing, cv.GetValue(CreatureAttributeValueType.Wing), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.GemAdd, cv.GetValue(CreatureAttributeValueType.GemAdd), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.CardBroAdd, cv.GetValue(CreatureAttributeValueType.CardBroAdd), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.PhalanxAdd, cv.GetValue(CreatureAttributeValueType.PhalanxAdd), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.Result, cv.GetValue(CreatureAttributeValueType.Result), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.Total, cv.GetValue(CreatureAttributeValueType.Total), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.CaculateTotal, cv.GetValue(CreatureAttributeValueType.CaculateTotal), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.TotalScale, cv.GetValue(CreatureAttributeValueType.TotalScale), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.TempTotalScale, cv.GetValue(CreatureAttributeValueType.TempTotalScale), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.PetAdd, cv.GetValue(CreatureAttributeValueType.PetAdd), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.FuWenAdd, cv.GetValue(CreatureAttributeValueType.FuWenAdd), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.TitleAdd, cv.GetValue(CreatureAttributeValueType.TitleAdd), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.WingSignAdd, cv.GetValue(CreatureAttributeValueType.WingSignAdd), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.RideAdd, cv.GetValue(CreatureAttributeValueType.RideAdd), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.MagicWeaponAdd, cv.GetValue(CreatureAttributeValueType.MagicWeaponAdd), changeType, changeID, attackerRid, attackedRid, false);
            m_floatValues[(int)type].SetValue(CreatureAttributeValueType.WeaponAvatarAdd, cv.GetValue(CreatureAttributeValueType.WeaponAvatarAdd), changeType, changeID, attackerRid, attackedRid, false);
            // Same single refresh for float attributes.
            m_floatValues[(int)type].RefreshValue(CreatureAttributeValueType.BuffEffect);
        }
    }
    /// <summary>
    /// Returns NaN when the attribute type is in neither map. Float values are widened to double.
    /// </summary>
    public double GetAttrValue(CreatureAttributeType type, CreatureAttributeValueType valueType)
    {
        double val = double.NaN;
        if (m_doubleValues.ContainsKey((int)type))
        {
            CreatureValue<double> ret = m_doubleValues[(int)type];
            // The value type must be registered in the attribute's slot map, or GetValue throws
            // even though the attribute itself exists.
            val = ret.GetValue(valueType).ToDouble();
        }

        if (m_floatValues.ContainsKey((int)type))
        {
            CreatureValue<float> ret = m_floatValues[(int)type];
            val = ret.GetValue(valueType).ToDouble();
        }

        return val;
    }
    /// <summary>
    /// Writes one slot with refresh enabled. For a float attribute the double is narrowed to float
    /// first. An unregistered type is ignored without error.
    /// </summary>
    public void SetAttrValue(CreatureAttributeType type, CreatureAttributeValueType valueType, double value, AttrChangeType changeType, int changeID = 0, long attackerRid = 0, long attackedRid = 0, DamagePopup dp = null)
    {
        // The double map is checked first and the float map only otherwise. Each branch forwards
        // to the CreatureValue SetValue overload that takes T, which wraps the number and
        // refreshes, so the current-HP early return and the PVP check both apply.
        if (m_doubleValues.ContainsKey((int)type))
        {
            var beforeValue = m_doubleValues[(int)type].GetValue(valueType).ToDouble();
            m_doubleValues[(int)type].SetValue(valueType, value, changeType, changeID, attackerRid, attackedRid);
            var afterValue = m_doubleValues[(int)type].GetValue(valueType).ToDouble();
        }
        else if (m_floatValues.ContainsKey((int)type))
        {
            var beforeValue = m_floatValues[(int)type].GetValue(valueType).ToDouble();
            // Narrowing to float rounds to the nearest float, and a double beyond float range
            // becomes infinity.
            m_floatValues[(int)type].SetValue(valueType, (float)value, changeType, changeID, attackerRid, attackedRid);
            var afterValue = m_floatValues[(int)type].GetValue(valueType).ToDouble();
        }
    }
    /// <summary>
    /// Widens int to double and forwards.
    /// </summary>
    public void SetAttrValue(CreatureAttributeType type, CreatureAttributeValueType valueType, int value, AttrChangeType changeType, int changeID = 0, long attackerRid = 0, long attackedRid = 0)
    {
        SetAttrValue(type, valueType, (double)value, changeType, changeID, attackerRid, attackedRid, null);
    }

    /// <summary>
    /// The new value is computed from the current slot and written back through SetAttrValue, so
    /// the refresh and the PVP report behave as for a direct set. The reported delta is the real
    /// change, not the amount passed in.
    /// </summary>
    public void MinusAttrValue(CreatureAttributeType type, CreatureAttributeValueType valueType, double value, AttrChangeType changeType, int changeID = 0, long attackerRid = 0, long attackedRid = 0, DamagePopup dp = null)
    {
        // An attribute type in neither map falls through both branches, and nothing is written.
        if (m_doubleValues.ContainsKey((int)type))
        {
            // The current slot number is read through GetValue and the subtraction happens before
            // the write, so the refresh runs once, inside SetAttrValue.
            TortaDorNumber<double> orgval = m_doubleValues[(int)type].GetValue(valueType);
            orgval -= value;
            SetAttrValue(type, valueType, orgval.ToDouble(), changeType, changeID, attackerRid, attackedRid, dp);
        }
        
        else if (m_floatValues.ContainsKey((int)type))
        {
            TortaDorNumber<float> orgval = m_floatValues[(int)type].GetValue(valueType);
            // The argument is narrowed to float before subtracting, so subtracting 0.1 uses the
            // float nearest to 0.1 rather than the double.
            orgval -= (float)value;
            // The float subtraction result is widened back to double only to pass through
            // SetAttrValue, which narrows it again.
            SetAttrValue(type, valueType, (double)orgval.ToFloat(), changeType, changeID, attackerRid, attackedRid, dp);
        }
    }
    /// <summary>
    /// Same path as MinusAttrValue with addition. A float attribute is rounded to float before it
    /// is stored.
    /// </summary>
    public void AddAttrValue(CreatureAttributeType type, CreatureAttributeValueType valueType, double value, AttrChangeType changeType = AttrChangeType.None, int changeID = 0, long attackerRid = 0, long attackedRid = 0)
    {
        if (m_doubleValues.ContainsKey((int)type))
        {
            TortaDorNumber<double> orgval = m_doubleValues[(int)type].GetValue(valueType);
            orgval += value;
            // Because the path ends in SetValue, the current-HP early return applies here, unlike
            // in CreatureValue.AddValue. Adding 5 to a current HP of -5 stores 0 and refreshes
            // Total, but sends no PVP report.
            SetAttrValue(type, valueType, orgval.ToDouble(), changeType, changeID, attackerRid, attackedRid);
        }
        else if (m_floatValues.ContainsKey((int)type))
        {
            // The current float slot is read, the narrowed argument is added in float, and the
            // result is written back, so one refresh and at most one report follow.
            TortaDorNumber<float> orgval = m_floatValues[(int)type].GetValue(valueType);
            orgval += (float)value;
            SetAttrValue(type, valueType, (double)orgval.ToFloat(), changeType, changeID, attackerRid, attackedRid);
        }
    }
}
