/*
 * Drives an aimed weapon-skill cast for one player: StartCasting records the skill and shows the
 * preview and backdrop UI, UpdateCastingLookVector replaces the aim, and EndCasting fires the
 * skill before hiding the UI.
 */
using UnityEngine;

namespace ValdaRix.Battle
{
	public class BattleSkillPreview : MonoBehaviour
	{ 
		[SerializeField] private GameObject _skillPreviewUI;
		[SerializeField] private GameObject _blackGroundUI;

		[Header("Data")]
		[SerializeField] private Player _hostPlayer;
		[SerializeField] private bool _isSkillCasting;
        int _skillIndex;
        Vector3 _lookVector;

        public Player HostPlayer => _hostPlayer;
		public bool IsSkillCasting => _isSkillCasting;

		public void Init(Player player)
		{
			_hostPlayer = player;
			EndCasting_WithDoNothing();
		}

		public void StartCasting(int skillIndex)
		{
			_skillIndex = skillIndex;
			// Defaults the aim to the player's facing, which is used if no aim update arrives
			// before EndCasting.
			_lookVector = _hostPlayer.transform.forward;
			_isSkillCasting = true;
			_skillPreviewUI.SetActive(true);
			_blackGroundUI.SetActive(true);
        }

        public void UpdateCastingLookVector(Vector3 lookVector)
		{
			_lookVector = lookVector;
		}

		public void EndCasting()
		{
			// The flag check means a repeated EndCasting, or one without StartCasting, fires
			// nothing.
			if (_isSkillCasting)
				_hostPlayer.TryDoWeaponSkill(_skillIndex, _lookVector);
			EndCasting_WithDoNothing();
		}

		public void EndCasting_WithDoNothing()
		{
			_isSkillCasting = false;
			_skillPreviewUI.SetActive(false);
			_blackGroundUI.SetActive(false);
		}

    }
}
