/*
 * Clamps loaded currency values into valid ranges, writing straight into UserData.Currency.
 */
namespace ValdaRix.Common
{
    // 불러온 재화 값 보정 (0 미만, 레벨 1 미만)
    public class Gap_Currency
    {
        public static Gap_Currency Instance { get; } = new Gap_Currency();

        public void VerifyAndFix()
        {
            var currency = UserData.Currency;
            if (currency.Gold < 0) { currency.Gold = 0; }
            if (currency.Gem < 0) { currency.Gem = 0; }
            if (currency.Exp_Acc < 0) { currency.Exp_Acc = 0; }
            // Level has a floor of 1, not 0, so a loaded level of 0 or less becomes 1.
            if (currency.Level < 1) { currency.Level = 1; }
        }
    }
}
