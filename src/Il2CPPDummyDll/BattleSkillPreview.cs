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

        public Player HostPlayer => default;
		public bool IsSkillCasting => default;

		public void Init(Player player)
		{
		}

		public void StartCasting(int skillIndex)
		{
        }

        public void UpdateCastingLookVector(Vector3 lookVector)
		{
		}

		public void EndCasting()
		{
		}

		public void EndCasting_WithDoNothing()
		{
		}

    }
}
