/*
 * Shared helpers for skill objects. They fire spread bullet patterns once or on a schedule of
 * delays, and run per-frame coroutines for barrier healing, burn damage and freezing. They also
 * turn a skill-bullet message into a configured bullet. Coroutines started here run on the Unit
 * passed in, so they stop when that unit's object is deactivated. Tables reads config floats, and
 * MAConst names the pooled buffer objects.
 */
using System.Collections;
using BattleGrids;
using Lanlezo.Statics;
using UnityEngine;
using ValdaRix.Common;

namespace ValdaRix.Battle
{
    // 스킬 오브젝트 공용 : 총알 패턴, 배리어, 파이어볼, 스킬 총알 메시지
    public static class SkillUtils
    {
        public const int MSG_CREATE_SKILL_BULLET = 150;

        // BulletCount 개의 총알을 SpreadAngle 안에 고르게 편다
        public static int FireAll_BulletPattern(string patternID, Unit hostUnit, Vector3 startPos)
        {
            var info = Statics_Skill.GetData(patternID);
            // At least one bullet is fired even when BulletCount is zero or negative.
            int count = Mathf.Max(1, info.BulletCount);
            for (int i = 0; i < count; i++)
            {
                // Bullets spread evenly from -spread/2 to +spread/2. Three bullets over 60 degrees
                // fire at -30, 0 and 30, and a single bullet fires straight ahead.
                float angle = count == 1 ? 0 : -info.SpreadAngle / 2 + info.SpreadAngle * i / (count - 1);
                BulletPool.CreateBullet(patternID, hostUnit: hostUnit,
                    lookVectorOverride: Quaternion.AngleAxis(angle, Vector3.up) * hostUnit.transform.forward, forcePosition: startPos);
            }
            return count;
        }

        // 간격마다 패턴 반복 (연사)
        public static Coroutine FireAll_BulletPatternWithSteps(string patternID, Unit hostUnit, Vector3 startPos, float[] intervals)
        {
            // startPos is fixed when this is called, so later volleys fire from there even if the
            // host has moved.
            return hostUnit.StartCoroutine(CO_Steps(patternID, hostUnit, startPos, intervals));
        }

        static IEnumerator CO_Steps(string patternID, Unit hostUnit, Vector3 startPos, float[] intervals)
        {
            foreach (var interval in intervals)
            {
                // Each delay comes before its volley, so the first volley waits intervals[0]
                // seconds. An empty array fires nothing.
                yield return new WaitForSeconds(interval);
                FireAll_BulletPattern(patternID, hostUnit, startPos);
            }
        }

        // forward 를 lookVector 쪽으로 angleGap 만큼 Y 축 회전
        public static Vector3 RotateYLookVector(Vector3 forward, Vector3 lookVector, float angleGap, MonoBehaviour caller)
        {
            // The sign of the cross product's Y picks the turn direction, so forward turns a fixed
            // angleGap toward lookVector and may pass it.
            return Quaternion.AngleAxis(Vector3.Cross(forward, lookVector).y < 0 ? -angleGap : angleGap, Vector3.up) * forward;
        }

        // duration 초 동안 매초 chargePerSec 씩 HP 회복 (최대치까지)
        public static IEnumerator CO_TakeBarrierCharge(Unit target, float chargePerSec, float duration)
        {
            for (float elapsed = 0; elapsed < duration; elapsed += Time.deltaTime)
            {
                // Healing is sent as negative damage, capped at the missing HP. At 10 per second
                // with a 0.02-second frame, it heals up to 0.2 per frame and nothing at full HP.
                target.TakeDamage(-Mathf.Min(chargePerSec * Time.deltaTime, target.MaxHP - target.CurHP));
                yield return null;
            }
        }

        // duration 초 동안 매초 damagePerSec 화상 데미지
        public static IEnumerator CO_Fireball(Unit target, float damagePerSec, float duration, Unit hostUnit)
        {
            // Ends early once the target has been released or disabled and is void.
            for (float elapsed = 0; elapsed < duration && !target.IsVoid; elapsed += Time.deltaTime)
            {
                target.TakeDamage(damagePerSec * Time.deltaTime, hostUnit);
                yield return null;
            }
        }

        // 얼음 버퍼를 붙이고 시간 동안 대상을 제자리에 묶는다
        public static IEnumerator CO_Freeze(Unit target, float duration)
        {
            // The buffer is parented with local pose kept, so it follows the target.
            var buffer = MonoPool.CreateObj(MAConst.SK_MONOBUF_FREEZE);
            buffer.transform.SetParent(target.CachedTransform, false);
            var pos = target.CachedTransform.position;
            for (float elapsed = 0; elapsed < duration && !target.IsVoid; elapsed += Time.deltaTime)
            {
                yield return null;
                // Runs after each frame's yield, undoing any movement the target made that frame.
                target.CachedTransform.position = pos;
            }
            // Released whether the duration ran out or the target became void.
            buffer.Release();
        }

        // 스킬 총알 메시지 (RV_1, RV_2) : 보낸 유닛에서 스킬 id 의 총알
        public static void OnSkillBulletMessage(Conductor conductor, Message message)
        {
            bool found = false;
            // The shared found flag is overwritten by each Get and never checked.
            var signal = (InteractionSignal)message.Data.Get("hitinteractionsignal", ref found);
            var bullet = BulletPool.CreateBullet((string)message.Data.Get("skillobjectid", ref found), hostUnit: signal.Sender,
                lookVectorOverride: (Vector3)message.Data.Get("lookVector", ref found));
            // The bullet's damage rate comes from the signal value, and its owner is the signal's
            // sender.
            bullet.DamageRate = signal.Value;
            // Speed and lifetime are overridden only when the message holds a positive float.
            // Otherwise the bullet keeps its pooled values.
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

    // 설정 값 이름 (Resources/Config)
    public static class Tables
    {
        /// <summary>
        /// Parses with the invariant culture, so "1.5" reads the same on devices whose locale uses
        /// a decimal comma.
        /// </summary>
        public static float GetFloat(string key) => float.Parse(LocalDataManager.SO_Config.values[key], System.Globalization.CultureInfo.InvariantCulture);
    }

    public static class MAUtils
    {
        /// <summary>
        /// Unity's float Range can return max itself as well as min.
        /// </summary>
        public static float Random(float min, float max) => UnityEngine.Random.Range(min, max);
    }

    public static class MAConst
    {
        public const string SK_MONOBUF_FREEZE = "SK_MONOBUF_FREEZE";
        public const string SK_MONOBUF_BURN = "SK_MONOBUF_BURN";
    }
}
