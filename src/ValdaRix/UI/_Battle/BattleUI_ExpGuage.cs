/*
 * Keeps the experience bar and percentage text matched to the player's experience through the
 * exp-changed event.
 */
using System.Numerics;
using ValdaRix.Common;

namespace ValdaRix.UI
{
	public class BattleUI_ExpGuage : BattleUI_ExpGuage_Base
	{
		// 경험치 비율 (0~100)
		public float Rate_EXP
		{
			set
			{
				// A value of 25 fills a quarter of the bar and prints "25.0%".
				IMG_ExpGuageFill.fillAmount = value / 100.0f;
				TMP_Rate.text = $"{value:F1}%";
			}
		}

		public void Init()
		{
			UserData.OnChangedExpEvent.AddListener(UpdateExpRate);
			UpdateExpRate(UserData.Currency.Exp_Acc);
		}

		public void UpdateExpRate(BigInteger curExp)
		{
			Rate_EXP = UserData.Currency.GetCurLevelExpRate();
		}
	}
}
