using System.Numerics;

namespace ValdaRix.Common
{
    public partial class LocalDataManager
    {
        // 가장 가까운 10의 배수로 반올림
        static BigInteger RoundTo10(BigInteger value)
        {
            return (value + 5) / 10 * 10;
        }
    }
}
