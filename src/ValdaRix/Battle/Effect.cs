using Lanlezo.Statics;
using UnityEngine;
using ValdaRix.Common;

namespace ValdaRix.Battle
{
    // 풀 이펙트 : EffectInfo 의 지속시간 뒤 반환
    public class Effect : BattleObject
    {
        public EffectInfo Info;
        float _elapsed;

        public void Init(string effectID, Vector3 startPos, Vector3 lookVector)
        {
            // A zero lookVector leaves the rotation from the instance's previous use.
            Info = EffectInfo.GetData(effectID);
            transform.position = startPos;
            if (lookVector != Vector3.zero)
                transform.forward = lookVector;
            gameObject.SetActive(true);
            StartEffect();
        }

        public void StartEffect() => _elapsed = 0;

        void Awake() => transform.SetParent(BattleManager.Shared.T_EffectLayer, true);

        void OnEnable() => StartEffect();

        void Update()
        {
            _elapsed += Time.deltaTime;
            // Duration is measured from the last enable or Init. An effect with null Info is never
            // released here.
            if (Info != null && _elapsed >= Info.Duration)
                gameObject.Release();
        }
    }
}
