/*
 * Currency HUD counters; gems reuse the coin display, which prints BigInteger digits.
 */
using System.Numerics;

namespace ValdaRix.UserCurrency {
	public class CoinHUD : CoinHUD_Base {
		public void SetValue(BigInteger value) {
			TMP_Value.text = value.ToString();
		}
	}

	public class GemHUD : CoinHUD {
	}
}
