/*
 * Drives the player unit in battle: it resets base stats from default info, builds a two-slot
 * weapon loadout from the saved equip list, and switches which slot is active and visible.
 * InitPlayerInfo and ResetUnit run the same sequence: default properties first, then weapon setup,
 * then RefreshEquippedWeapon, which registers every slot's collider and forces a swap to slot 0.
 * ReApplyStat recomputes derived combat values from _stats and exposes them through the Applied
 * properties. Skill use and cooldown queries build their key from the current weapon's info key,
 * so they follow whichever slot is active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlezo.Statics;
using UnityEngine;
using ValdaRix.Common;
using Random = UnityEngine.Random;

namespace ValdaRix.Battle
{
    public class Player : Unit
    {
        [Header("===[Player]===")]
        [SerializeField] BattleSummonAlignManager _summonAlignManager;
        [SerializeField] BattleLevelUpFXManager _levelUpFXManager;

        [Header("Weapon")]
        [SerializeField] List<BattleWeapon> _weaponSlots;
        [SerializeField] BattleWeapon _curWeapon;
        /// <summary>
        /// Active slot, 0 or 1; SwapWeapon compares against it to ignore a repeated request for the
        /// same slot.
        /// </summary>
        [SerializeField] int _curWeaponIndex = 0;

        public List<BattleWeapon> WeaponSlots => _weaponSlots;
        public BattleWeapon CurWeapon => _curWeapon;
        public BattleSummonAlignManager SummonAlignManager => _summonAlignManager;
        public float DetectRange => _detectRange;

        [Header("Stat")]
        [SerializeField] SphereCollider _collider;
        [SerializeField] SpriteRenderer _renderer;
        [SerializeField] List<string> _dropWeaponList = new List<string>();
        UnitAbility _stats = new UnitAbility();
        bool _isDead;
        float _detectRange;
        int _killcount;
        /// <summary>
        /// BigInteger holds experience values without a fixed upper bound; _curExp goes back to 0
        /// on every default-property reset.
        /// </summary>
        System.Numerics.BigInteger _curExp;
        System.Numerics.BigInteger _requireExp;
        int _curLevel;
        float _moveSpeed;
        float _receiveDamageAdjust;

        public float AppliedDamageBonus { get; private set; }
        public float AppliedClosedWeaponTriggerChance { get; private set; }
        public float AppliedRangedRateOfFire { get; private set; }
        public float AppliedRangedAccuracyIncrease { get; private set; }
        public float AppliedDamageReductionNegateChance { get; private set; }
        public float AppliedBulletTriggerChance { get; private set; }
        public float AppliedRadius { get; private set; }
        public float AppliedExplodeDamage { get; private set; }

        //전투 포지션 정보 (소환수 배치) 초기화
        public void ClearBattlePositionInfo() => _summonAlignManager.Clear();

        /// <summary>
        /// summonId is not used; only isRange reaches the align manager.
        /// </summary>
        public Vector3 CalcNextSummonAlignPos(string summonId, bool isRange) => _summonAlignManager.CalcNextSummonAlignPos(isRange);

       

        public void InitPlayerInfo()
        {
            SetDefaultPlayerProperties();
            SetUpPlayerWeapons(UserData.Weapon.EquipList);

            RefreshEquippedWeapon();
        }

        public override void Release()
        {
            base.Release();
            // Base cleanup runs first, then DestroyImmediate removes the GameObject within the
            // same frame.
            DestroyImmediate(this.gameObject);
        }

        public override void ResetUnit(Vector3 startPos, Vector3 lookVector)
        {
            transform.position = startPos;
            transform.forward = lookVector;

            SetDefaultPlayerProperties();
            SetUpPlayerWeapons(UserData.Weapon.EquipList);

            RefreshEquippedWeapon();
        }

        private void SetDefaultPlayerProperties()
        {
            var PlayerInfo = Infos.Info_DefaultStat;

            // Every stat except power is zeroed, and power comes from the default stat info, so
            // all stat-derived values start from this base.
            _stats.UpdateStrength(0);
            _stats.UpdateIntellect(0);
            _stats.UpdatePower(PlayerInfo.power);
            _stats.UpdateResolve(0);
            _stats.UpdateAgility(0);
            _stats.UpdateSpeed(0);

            _isDead = false;
            _detectRange = PlayerInfo.detectRange;
            _killcount = 0;
            _curExp = 0;
            _requireExp = PlayerInfo.requireExp;
            _curLevel = PlayerInfo._Level;

            // Slot 0 is taken from the current list here; the weapon setup that follows may
            // replace the list, and RefreshEquippedWeapon assigns _curWeapon again afterwards.
            _curWeapon = _weaponSlots[0];

            _dropWeaponList.Clear();

            _collider.radius = PlayerInfo.colliderSize;
            // Must follow the stat resets so the derived values are computed from the fresh stats.
            ReApplyStat();
        }

        public void ReApplyStat()
        {
            _unitStat = UserData.GetPlayerStat();
            _moveSpeed = Infos.statManager.GetInfo_MoveSpeed(_stats.Speed);
            _receiveDamageAdjust = Infos.statManager.GetInfo_DamageReductionRate(_stats.Resolve);
            // Max and current HP are both set, so each call restores HP to full.
            _maxHP = _curHP = Infos.statManager.GetInfo_Vit(_stats.Resolve);
            // The bonus is a multiplier: a strength bonus rate of 0.2 gives 1.2.
            AppliedDamageBonus = 1.0f + Infos.statManager.GetInfo_ShortDamageBonusRate(_stats.Strength);
            AppliedClosedWeaponTriggerChance = Infos.statManager.GetInfo_ShortTriggerChance(_stats.Agility);
            AppliedRangedRateOfFire = Infos.statManager.GetInfo_AttSpeed(_stats.Agility);
            AppliedRangedAccuracyIncrease = Infos.statManager.GetInfo_HitRate(_stats.Intellect);
            AppliedDamageReductionNegateChance = Infos.statManager.GetInfo_IgnoreArmor(_stats.Intellect);
            AppliedBulletTriggerChance = Infos.statManager.GetInfo_LongTriggerChance(_stats.Power);
            AppliedRadius = Infos.statManager.GetInfo_ExplosionArea(_stats.Power);
            AppliedExplodeDamage = Infos.statManager.GetInfo_ExplosionAttack(_stats.Power);
        }
        protected override void Update()
        {
            base.Update();
        }
        public void LevelUpProc(int level)
        {
            SoundManager.My.PlaySFX("Level_UP");
            _levelUpFXManager.StartFX();
        }


        protected override void DeadProc()
        {
            BattleManager.Shared.Defeat();
        }

        public void RefreshEquippedWeapon()
        {
            _curWeapon = WeaponSlots[0];

            foreach (var weapon in WeaponSlots)
            {
                // Every slot is attached and has its collider registered, not just the current
                // one; the forced swap below then limits visibility.
                weapon._isUsing = true;
                weapon.AttachWeaponOnThis();
                weapon.ResetWeapon();
                ColliderManager.My.RegisterCollider(weapon.Collider);
            }

            // force=true makes the swap run even when _curWeaponIndex is already 0, so the sound,
            // icon FX and visibility update happen on every refresh.
            SwapWeapon(0, true);
        }


        /// <summary>
        /// GameSave를 참조하여 조작 무기를 세팅합니다.
        /// </summary>
        private void SetUpPlayerWeapons(List<string> equipList)
        {
            // The old list is kept so empty or null entries can fall back to the previous weapon
            // and replaced weapons can be destroyed afterwards.
            var prevSlots = _weaponSlots;
            var tempList = new List<BattleWeapon>();

            int countForSlot = 0;
            foreach (var wName in equipList)
            {
                // An empty name keeps the weapon already at that slot position.
                if (wName == string.Empty)
                {
                    tempList.Add(WeaponSlots[countForSlot]);
                }   
                else
                {
                    var w = Infos.Info_SortedWeapon.FirstOrDefault(_ => _.key == wName);
                    // An unknown key is skipped without advancing countForSlot, so the next name
                    // fills that slot instead; for names unknown, a, b the slots become a and b.
                    if (w == null) continue;
                    var obj = Instantiate(Resources.Load<GameObject>(w.ModelPath), transform.position, Quaternion.identity);
                    var weaponScript = obj.GetComponent<BattleWeapon>();
                    weaponScript.Info_Weapon = w;
                    tempList.Add(weaponScript);
                }

                countForSlot++;
                // At most two names are consumed.
                if (countForSlot == 2) break; 

            }
            _weaponSlots = tempList;

            // Padding to two entries lets both indices be checked below; a null slot takes the
            // previous weapon at the same index.
            while (_weaponSlots.Count < 2)
                _weaponSlots.Add(null);

            if (_weaponSlots[0] == null)
                _weaponSlots[0] = prevSlots[0];



            if (_weaponSlots[1] == null)
                _weaponSlots[1] = prevSlots[1];

            //교체된 이전 무기는 치운다
            prevSlots.Except(_weaponSlots).ToList().ForEach(w => Destroy(w.gameObject));

        }

        public override BattleWeapon GetCurWeapon()
        {
            return _curWeapon;
        }

        private bool SwapWeapon(int weapIndex, bool force = false)
        {
            //같은 무기 연타 막기
            if(!force && _curWeaponIndex == weapIndex)
            {
                return false;
            }
            // The new index is stored and used to pick the weapon in one step.
            _curWeapon = _weaponSlots[_curWeaponIndex = weapIndex];
            SoundManager.My.PlaySFX("WeaponSwap");
            BattlePopupManager.My.CreateChangeWeaponFX(transform.position + Vector3.up * UnitHeight, Quaternion.identity,Resources.Load<Sprite>(_curWeapon.Info_Weapon.IconPath));
            CloseWeaponLongSwapper(weapIndex);
            return true;

        }

        public void SwapToNextWeapon()
        {
            // Toggles between slots: from 0 it goes to 1, and from any other index it goes to 0.
            int nextIndex = 0;

            if(_curWeaponIndex == 0)
            {
                nextIndex = 1;
            }

            SwapWeapon(nextIndex);
        }

        //현재 무기만 보이게 한다
        private void CloseWeaponLongSwapper(int weapIndex) => _weaponSlots.ForEach(w => w.gameObject.SetActive(w == _weaponSlots[weapIndex]));

        public void ChangeSkin(CharacterSkin newSkin)
        {
            _renderer.sprite = newSkin.SpriteAnim;
          
            return;
        }


        public bool TryDoWeaponSkill(int index, Vector3 lookVectorOverride = default)
        {
            var info = _curWeapon.Info_Weapon;
            // The cooldown key joins the weapon key and skill index, so weapon sword with skill 1
            // gives Skill_sword_1; while that delay is pending, nothing is used and false is
            // returned.
            if (CDelayManager.My.HasDelay($"Skill_{info.key}_{index}"))
                return false;

            // The skill type is offset from Skill_1 by index; true means the request was passed to
            // the weapon, not that it fired.
            _curWeapon.TryUseWeapon(SkillType.Skill_1 + index, lookVectorOverride);
            return true;

        }

        public float GetSkillCoolTime_ElapsedRate(int skillIndex)
        {
            var info = _curWeapon.Info_Weapon;
            // With no pending delay, 1 is returned to mean fully ready; otherwise the delay
            // manager supplies the elapsed rate.
            if (!CDelayManager.My.HasDelay($"Skill_{info.key}_{skillIndex}"))
                return 1;
            return CDelayManager.My.GetDelayElapsedRate($"Skill_{info.key}_{skillIndex}");
        }
       
    }
}
