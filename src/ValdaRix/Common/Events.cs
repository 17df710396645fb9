/*
 * UnityEvent types carrying int and BigInteger, and a saturating BigInteger-to-int conversion.
 */
using System.Numerics;
using UnityEngine.Events;

namespace ValdaRix.Common
{
    public class MyIntEvent : UnityEvent<int> { }
    public class MyBigIntEvent : UnityEvent<BigInteger> { }

    public static class BigIntegerExtension
    {
        public static int ToInt(this BigInteger value)
        {
            // Clamps instead of overflowing. Three billion becomes int.MaxValue, and minus three
            // billion becomes int.MinValue.
            if (value > int.MaxValue) { return int.MaxValue; }
            if (value < int.MinValue) { return int.MinValue; }
            return (int)value;
        }
    }
}
