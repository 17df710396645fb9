using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Lanlezo.Statics;
using UnityEngine;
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
        [SerializeField] int _curWeaponIndex = 0;

        public List<BattleWeapon> WeaponSlots => _weaponSlots;
        public BattleWeapon CurWeapon => _curWeapon;
        public BattleSummonAlignManager SummonAlignManager => _summonAlignManager;

       

        public void InitPlayerInfo()
        {
            SetDefaultPlayerProperties();
            SetUpPlayerWeapons(GameSave.My.Player.EquipedWeaponNames);

            RefreshEquippedWeapon();
        }

        public override void Release()
        {
            base.Release();
            DestroyImmediate(this.gameObject);
        }

        public override void ResetUnit(Vector3 startPos, Vector3 lookVector)
        {
            transform.position = startPos;
            transform.forward = lookVector;

            SetDefaultPlayerProperties();
            SetUpPlayerWeapons(GameSave.My.Player.EquipedWeaponNames);

            RefreshEquippedWeapon();
        }

        private void SetDefaultPlayerProperties()
        {
            var PlayerInfo = Infos.Info_DefaultStat;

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

            _curWeapon = _weaponSlots[0];

            _dropWeaponList.Clear();

            _collider.radius = PlayerInfo.colliderSize;
        }

        public void ReApplyStat()
        {
            _moveSpeed = Infos.statManager.GetInfo_MoveSpeed(_stats.Speed);
            _receiveDamageAdjust = Infos.statManager.GetInfo_DamageReductionRate(_stats.Resolve);
            _maxHP = _curHP = Infos.statManager.GetInfo_Vit(_stats.Resolve);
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
        }

        public void RefreshEquippedWeapon()
        {
            _curWeapon = WeaponSlots[0];

            foreach (var weapon in WeaponSlots)
            {
                weapon._isUsing = true;
                weapon.AttachWeaponOnThis();
                weapon.ResetWeapon();
                ColliderManager.My.RegisterCollider(weapon.Collider);
            }

            SwapWeapon(0, true);
        }


        /// <summary>
        /// GameSave를 참조하여 조작 무기를 세팅합니다.
        /// </summary>
        private void SetUpPlayerWeapons(List<string> equipList)
        {
            var prevSlots = _weaponSlots;
            var tempList = new List<BattleWeapon>();

            int countForSlot = 0;
            foreach (var wName in equipList)
            {
                if (wName == string.Empty)
                {
                    tempList.Add(WeaponSlots[countForSlot]);
                }   
                else
                {
                    var w = Infos.Info_SortedWeapon.FirstOrDefault(_ => _.Name == wName);
                    if (w == null) continue;
                    var obj = Instantiate(w.Prefab, transform.position, Quaternion.identity);
                    var weaponScript = obj.GetComponent<BattleWeapon>();
                    weaponScript.Info_Weapon = w;
                    tempList.Add(weaponScript);
                }

                countForSlot++;
                if (countForSlot == 2) break; 

            }
            _weaponSlots = tempList;

            while (_weaponSlots.Count < 2)
                _weaponSlots.Add(null);

            if (_weaponSlots[0] == null)
                _weaponSlots[0] = prevSlots[0];



            if (_weaponSlots[1] == null)
                _weaponSlots[1] = prevSlots[1];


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
            _curWeapon = _weaponSlots[_curWeaponIndex = weapIndex];
            SoundManager.My.PlaySFX("WeaponSwap");
            BattlePopupManager.My.CreateChangeWeaponFX(transform.position + Vector3.up * UnitHeight, Quaternion.identity,_curWeapon.Info_Weapon.SilhouetteSprite);
            CloseWeaponLongSwapper(weapIndex);
            return true;

        }

        public void SwapToNextWeapon()
        {
            int nextIndex = 0;

            if(_curWeaponIndex == 0)
            {
                nextIndex = 1;
            }

            SwapWeapon(nextIndex);
        }

        public void ChangeSkin(CharacterSkin newSkin)
        {
            _renderer.sprite = newSkin.SpriteAnim;
          
            return;
        }


        public bool TryDoWeaponSkill(int index, [Optional]Vector3 lookVectorOverride)
        {
            var info = _curWeapon.Info_Weapon;
            if (CDelayManager.My.HasDelay($"Skill_{info.ID}_{index}"))
                return false;

            _curWeapon.TryUseWeapon(SkillType.Skill_1, lookVectorOverride);
            return true;

        }

        public float GetSkillCoolTime_ElapsedRate(int skillIndex)
        {
            var info = _curWeapon.Info_Weapon;
            if (!CDelayManager.My.HasDelay($"Skill_{info.ID}_{skillIndex}"))
                return 1;
            return CDelayManager.My.GetDelayElapsedRate($"Skill_{info.ID}_{skillIndex}");
        }
       
    }
}
