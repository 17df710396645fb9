namespace Lanlezo.Statics
{
    // 가챠 희귀도별 확률(%): Index = E_Rarity 값
    public class GachaRateInfo : Data
    {
        public string Index;

        /// <summary>
        /// A float, so a fractional rate is allowed, e.g. 0.5 means half a percent.
        /// </summary>
        public float rate;
    }
}
