/*
 * A weapon skill button that draws a cooldown gauge and countdown from its WeaponSkillData and
 * asks the player to use the skill on release. SetUpSkill must run first, and until then Update
 * draws nothing. A press during cooldown posts an error message. A press outside cooldown scales
 * the background up and arms the release.
 */
using ValdaRix.Battle;
using ValdaRix.Common;
using ValdaRix.Misc;
using UnityEngine;

using UnityEngine.EventSystems;
using UnityEngine.UI;


namespace ValdaRix.UI
{
    public class BattleUI_WeapSkillBtn : BattleUI_SkillBtn_Base, IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField]
        private int _skillIndex;

        public int SkillIndex => _skillIndex;

        [SerializeField]
        private Image _btn_bg;

        [SerializeField]
        private bool _interactable;

        [SerializeField]
        private Color _color_Enabled = Color.white;

        [SerializeField]
        private Color _color_Disabled = Color.gray;

        private bool _pushed;

        private WeaponSkillData _hostSkillData;

        [SerializeField, Header("# Debug")]
        private BattleWeapon _hostBattleWeapon;

        public bool IsInCoolTime
        {
            // Reads the skill data, so SetUpSkill must have run first.
            get { return _hostSkillData.IsInCooltime(); }
        }

        public bool Interactable
        {
            get { return _interactable; }
            set
            {
                _interactable = value;
            }
        }

        // -----------------------------------------------------------------------
        // 무기 셋업 (배틀스테이지에서 무기 생성시 실행)
        // -----------------------------------------------------------------------

        public void SetUpSkill(BattleWeapon weapon)
        {
            _hostBattleWeapon = weapon;
            // Each setup creates fresh skill data keyed by the serialized skill index, not by the
            // weapon passed in.
            _hostSkillData = new WeaponSkillData(_skillIndex);
        }

        private void Update()
        {
            if (_hostSkillData != null)
            {
                UpdateUI();
            }
        }

        private void UpdateUI()
        {
            float rate = _hostSkillData.GetCoolRate();

            SetCoolRateUI(rate, _hostSkillData.ResidualTime);
        }

        private void SetCoolRateUI(float rate, float remainCoolTime)
        {
            IMG_CoolTimeGuage.fillAmount = rate;

            // In the last three seconds the countdown fades in and the gauge colour blends toward
            // enabled. At 1.5 s left the text reads 1.5 at half alpha and the colour is halfway.
            // At 0 the text hides and the colour is fully enabled.
            if (remainCoolTime <= 3.0f)
            {
                TMP_CoolTime.text = remainCoolTime.ToString("F1");
                TMP_CoolTime.enabled = remainCoolTime > 0;

                IMG_CoolTimeGuage.color = Color.Lerp(_color_Enabled, _color_Disabled, remainCoolTime / 3.0f);
                TMP_CoolTime.color = new Color(1f, 1f, 1f, Mathf.Lerp(1.0f, 0.0f, remainCoolTime / 3.0f));
            }
            else
            {
                // Above three seconds the gauge stays in the disabled colour with no number shown.
                TMP_CoolTime.enabled = false;

                IMG_CoolTimeGuage.color = _color_Disabled;
            }
        }
        #region interface

        public void OnPointerDown(PointerEventData eventData)
        {
            if (IsInCoolTime == false)
            {
                _pushed = true;

                _btn_bg.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
            }
            else
            {
                MessageBox.GetInstance().Add(Lr.TXT_ERR_SKILLINCOOLTIME);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // The skill fires only if the press began outside cooldown, so a press made during
            // cooldown does nothing on release. The scale resets either way.
            if (_pushed)
                BattleManager.Shared.Player.TryDoWeaponSkill(_skillIndex);

            _pushed = false;

            _btn_bg.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }

        #endregion
    }
}
