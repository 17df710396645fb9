using System.Numerics;

namespace ValdaRix.UI
{
	public class BattleUI_ExpGuage : BattleUI_ExpGuage_Base
	{
		public float Rate_EXP
		{
			set
			{
			}
		}

		public void Init()
		{
		}

		public void UpdateExpRate(BigInteger curExp)
		{
		}
	}
}
