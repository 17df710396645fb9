using System.Collections.Generic;
using UnityEngine;

namespace ValdaRix.Battle
{
    //전투 영역과 웨이브 상수
    public static class BattleConstant
    {
        public const int BatchEnemyStart = 3;
        public const int BatchEnemyMax = 6;
        public const int BossWaveNumber = 3;
        /// <summary>
        /// Ground height used as the y of every spawn position.
        /// </summary>
        public const float BattleZoneYSize = 0f;
        /// <summary>
        /// Rect y is used as world z: x runs from -4 to 4 and z from 0 to 10. The world area is
        /// twice as deep, centred at (0, 10).
        /// </summary>
        public static readonly Rect BattleArea = new Rect(-4f, 0f, 8f, 10f);
        public static readonly Rect BattleWorldArea = new Rect(-4f, 0f, 8f, 20f);

        public static readonly Dictionary<E_EnemyType, string> EnemyUnitIDs = new Dictionary<E_EnemyType, string>
        {
            { E_EnemyType.Normal, Lanlezo.Statics.UnitInfo.E_Melee },
            { E_EnemyType.Ranged, Lanlezo.Statics.UnitInfo.E_Ranged },
            { E_EnemyType.Tanker, Lanlezo.Statics.UnitInfo.E_Tanker },
            { E_EnemyType.RangedTanker, Lanlezo.Statics.UnitInfo.E_Ranged_Tanker },
            { E_EnemyType.Boss, Lanlezo.Statics.UnitInfo.E_Melee_Boss },
        };
    }

    /// <summary>
    /// The values act as sign multipliers on x.
    /// </summary>
    public enum E_Dir { Left = -1, Right = 1 }

    public enum E_Axis { X, Y }

    public static class MathT
    {
        /// <summary>
        /// Treats absolute values below 0.0001 as zero.
        /// </summary>
        public static bool IsZero(float v) => Mathf.Abs(v) < 0.0001f;
    }

    public static class UnityEnumExtension
    {
        public static int EnumToInt<T>(T value) where T : System.Enum => System.Convert.ToInt32(value);
    }

    public static class WaitTimeHelper
    {
        public static float Get(float seconds) => seconds;
    }

    public static class BattleExtensions
    {
        public static void Set(this Transform t, string name, Vector3 position)
        {
            t.name = name;
            t.position = position;
        }

        //area의 축 길이에 맞춰 rect를 비례 확대
        public static Rect Rescale(this Rect rect, Rect area, E_Axis em = E_Axis.X)
        {
            // Scales position and size by one ratio along the chosen axis. E.g. width 28 against
            // area width 8 gives a rate of about 0.2857.
            float rate = em == E_Axis.X ? area.width / rect.width : area.height / rect.height;
            return new Rect(rect.position * rate, rect.size * rate);
        }

        /// <summary>
        /// z is kept unchanged.
        /// </summary>
        public static Vector3 Multiple(this Vector3 v, Vector2 m) => new Vector3(v.x * m.x, v.y * m.y, v.z);
        public static Vector2 Multiple(this Vector2 v, Vector2 m) => new Vector2(v.x * m.x, v.y * m.y);

        //부호를 랜덤으로
        public static int Random(this int value) => UnityEngine.Random.Range(0, 2) == 0 ? value : -value;
    }
}
