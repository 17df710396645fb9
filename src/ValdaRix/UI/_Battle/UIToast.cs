/*
 * A toast that shows an item sprite and a line of text, then deactivates itself when its lifetime
 * runs out, which lets PopupPool hand it out again.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ValdaRix.UI
{
	// 전투중 토스트 팝업: 아이템 아이콘과 문구를 잠시 보여주고 사라진다
	public class UIToast : MonoBehaviour
	{
		[SerializeField]
		private Image _img_Item;

		[SerializeField]
		private TextMeshProUGUI _TMP_Content;

		[SerializeField]
		private float _offsetY = 100.0f;

		[SerializeField]
		private float _lifeTime = 2.0f;

		private float _remainTime;

		public float OffsetY => _offsetY;

		public void Init(Sprite itemSprite, string content)
		{
			_img_Item.sprite = itemSprite;
			_TMP_Content.text = content;
			// Init must run on each reuse to restart the countdown; with _lifeTime at 2 and 60
			// frames a second, the toast hides after about 120 frames.
			_remainTime = _lifeTime;
		}

		private void Update()
		{
			_remainTime -= Time.deltaTime;
			if (_remainTime <= 0)
				gameObject.SetActive(false);
		}
	}
}
