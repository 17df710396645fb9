/*
 * Runs the battle HUD. Awake builds the shared toast pool. Start initializes the top and bottom
 * parts and sends kill count changes to the stage progress display. Update watches the stage
 * number every frame and shows the first living boss on the boss bar. Toasts registered here go
 * into a list that drops hidden or destroyed ones each time it is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ValdaRix.Battle;
using ValdaRix.Common;

namespace ValdaRix.UI
{
	// 전투중 UI 매니저: HUD 파트(상단/하단)를 시작하고 토스트 팝업을 쌓는다
	public class BattleUIMain : MonoBehaviour
	{
		[SerializeField]
		private BattleUI_Top _top;

		[SerializeField]
		private BattleUI_Bottom _bottom;

		[SerializeField]
		private UIToast _prefab_Toast;

		private int _shownStage;

		private readonly List<UIToast> _toastPopups = new List<UIToast>();

		/// <summary>
		/// This is static, so the last BattleUIMain to wake replaces the pool.
		/// </summary>
		public static PopupPool PopupPooling { get; private set; }

		public SummonInBattleUIProp SummonInBattleUIProp { get; } = new SummonInBattleUIProp();

		// 사라진 토스트는 빼고 화면에 떠 있는 것만
		public List<UIToast> ToastPopups
		{
			get
			{
				// The list is pruned on read, so callers never get toasts that timed out and hid
				// themselves.
				_toastPopups.RemoveAll(toast => toast == null || toast.gameObject.activeSelf == false);
				return _toastPopups;
			}
		}

		private void Awake()
		{
			PopupPooling = new PopupPool(_prefab_Toast.gameObject, transform);
		}

		private void Start()
		{
			_top.Init();
			_bottom.Init();
			_shownStage = UserData.Battle.Stage;

			BattleManager.Shared.SummonManager.OnKillCountChanged.AddListener(_top.StageProgress.UpdateRemainEnemyCountUI);
		}

		private void Update()
		{
			// 스테이지가 바뀌면 진행도와 스테이지 소개를 갱신
			if (_shownStage != UserData.Battle.Stage)
			{
				_shownStage = UserData.Battle.Stage;
				_top.StageProgress.Init();
				_top.ShowStageIntroduceFx(_shownStage);
			}

			var boss = BattleManager.Shared.Enemies.OfType<Enemy>().FirstOrDefault(enemy => enemy.IsBoss && enemy.State != E_UnitState.DEAD);
			// Uses Unity object truthiness: a null boss hides the bar.
			_top.BossHpBar.Visible = boss;
			if (boss)
				_top.BossHpBar.UpdateHp(boss);
		}

		public void RegistToastPopup(UIToast toast)
		{
			_toastPopups.Add(toast);
		}
	}

	// 전투중 소환 버튼의 상태: 눌렀을 때 실행할 동작
	public class SummonInBattleUIProp
	{
		public Action<Button> ActionWhenClicked_SummonBtn { get; set; }

		// [설치완료] 상태로 되돌린다
		public void OnClick_SummonBtn()
		{
			ActionWhenClicked_SummonBtn = null;
		}
	}

	// 토스트 팝업 오브젝트 풀
	public class PopupPool
	{
		private readonly GameObject _prefab;
		private readonly Transform _root;
		private readonly List<GameObject> _items = new List<GameObject>();

		public PopupPool(GameObject prefab, Transform root)
		{
			_prefab = prefab;
			_root = root;
		}

		public GameObject GetItem()
		{
			// Reuses the first inactive instance; a new one is instantiated under the root only
			// when every pooled item is active.
			var item = _items.Find(x => x != null && x.activeSelf == false);
			if (item == null)
			{
				item = UnityEngine.Object.Instantiate(_prefab, _root);
				_items.Add(item);
			}
			item.SetActive(true);
			return item;
		}
	}
}
