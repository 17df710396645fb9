using System.Collections;
using BattleGrids;
using Lanlezo.Statics;
using UnityEngine;
using ValdaRix.Common;

namespace ValdaRix.Battle
{
    // What the skill objects share: bullet patterns, barrier and fireball routines, the skill bullet message.
    public static class SkillUtils
    {
        public const int MSG_CREATE_SKILL_BULLET = 150;

        // A pattern is the skill's BulletCount bullets spread evenly over its SpreadAngle around the host's forward.
        public static int FireAll_BulletPattern(string patternID, Unit hostUnit, Vector3 startPos)
        {
            var info = Statics_Skill.GetData(patternID);
            int count = Mathf.Max(1, info.BulletCount);
            for (int i = 0; i < count; i++)
            {
                float angle = count == 1 ? 0 : -info.SpreadAngle / 2 + info.SpreadAngle * i / (count - 1);
                BulletPool.CreateBullet(patternID, hostUnit: hostUnit,
                    lookVectorOverride: Quaternion.AngleAxis(angle, Vector3.up) * hostUnit.transform.forward, forcePosition: startPos);
            }
            return count;
        }

        // The pattern again after each interval (a burst).
        public static Coroutine FireAll_BulletPatternWithSteps(string patternID, Unit hostUnit, Vector3 startPos, float[] intervals)
        {
            return hostUnit.StartCoroutine(CO_Steps(patternID, hostUnit, startPos, intervals));
        }

        static IEnumerator CO_Steps(string patternID, Unit hostUnit, Vector3 startPos, float[] intervals)
        {
            foreach (var interval in intervals)
            {
                yield return new WaitForSeconds(interval);
                FireAll_BulletPattern(patternID, hostUnit, startPos);
            }
        }

        // forward turned by angleGap around Y toward the side lookVector names (right or left).
        public static Vector3 RotateYLookVector(Vector3 forward, Vector3 lookVector, float angleGap, MonoBehaviour caller)
        {
            return Quaternion.AngleAxis(lookVector.x < 0 ? -angleGap : angleGap, Vector3.up) * forward;
        }

        // The target's HP is charged back by chargePerSec each second (up to its max) for duration seconds.
        public static IEnumerator CO_TakeBarrierCharge(Unit target, float chargePerSec, float duration)
        {
            for (float elapsed = 0; elapsed < duration; elapsed += Time.deltaTime)
            {
                target.TakeDamage(-Mathf.Min(chargePerSec * Time.deltaTime, target.MaxHP - target.CurHP));
                yield return null;
            }
        }

        // The target burns for damagePerSec each second for duration seconds.
        public static IEnumerator CO_Fireball(Unit target, float damagePerSec, float duration, Unit hostUnit)
        {
            for (float elapsed = 0; elapsed < duration && !target.IsVoid; elapsed += Time.deltaTime)
            {
                target.TakeDamage(damagePerSec * Time.deltaTime, hostUnit);
                yield return null;
            }
        }

        // 얼음 버퍼를 붙이고 시간 동안 대상을 제자리에 묶는다
        public static IEnumerator CO_Freeze(Unit target, float duration)
        {
            var buffer = MonoPool.CreateObj(MAConst.SK_MONOBUF_FREEZE);
            buffer.transform.SetParent(target.CachedTransform, false);
            var pos = target.CachedTransform.position;
            for (float elapsed = 0; elapsed < duration && !target.IsVoid; elapsed += Time.deltaTime)
            {
                yield return null;
                target.CachedTransform.position = pos;
            }
            buffer.Release();
        }

        // The skill bullet message (RV_1, RV_2): a bullet of the skill object's id from the signal's sender.
        public static void OnSkillBulletMessage(Conductor conductor, MessageLMN message)
        {
            bool found = false;
            var signal = (InteractionSignal)message.Data.Get("hitinteractionsignal", ref found);
            var bullet = BulletPool.CreateBullet((string)message.Data.Get("skillobjectid", ref found), hostUnit: signal.Sender,
                lookVectorOverride: (Vector3)message.Data.Get("lookVector", ref found));
            bullet.DamageRate = signal.Value;
            if (message.Data.Get("linearVelocity", ref found) is float speed && speed > 0)
                bullet.Speed = speed;
            if (message.Data.Get("TimeOutDuration", ref found) is float timeOut && timeOut > 0)
                bullet.LifeTime = timeOut;
        }
    }

    public static class CoroutineUtil
    {
        public static Coroutine Start(MonoBehaviour host, IEnumerator routine) => host.StartCoroutine(routine);
    }

    // Named numbers of the game's settings (Resources/Config values).
    public static class Tables
    {
        public static float GetFloat(string key) => float.Parse(LocalDataManager.SO_Config.values[key], System.Globalization.CultureInfo.InvariantCulture);
    }

    public static class MAUtils
    {
        public static float Random(float min, float max) => UnityEngine.Random.Range(min, max);
    }

    public static class MAConst
    {
        public const string SK_MONOBUF_FREEZE = "SK_MONOBUF_FREEZE";
        public const string SK_MONOBUF_BURN = "SK_MONOBUF_BURN";
    }
}
