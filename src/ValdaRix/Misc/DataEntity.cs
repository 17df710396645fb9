using System.Collections.Generic;
using Lanlezo.Statics;
using UnityEngine;

namespace ValdaRix.Misc
{
    // 게임 데이터 조회: 전투 설정(Resources/GameConfig)과 소환수 테이블(DataBase)
    public static class DataEntity
    {
        private static GameConfig _gameConfig;

        public static GameConfig GameConfig => _gameConfig ??= Resources.Load<GameConfig>("GameConfig");

        public static SummonTable SummonTable { get; } = new SummonTable();
    }

    public class SummonTable
    {
        public SummonInfo GetDataByKey(string key) => DataBase.Get<SummonInfo>(key);
    }

    // 전투 설정: 레벨별 레벨업(합성) 비용, 누르고 있을 때 자동 레벨업 간격
    public class GameConfig : ScriptableObject
    {
        [SerializeField] private List<int> _mergeCosts;
        [SerializeField] private float _autoLevelUpWaitingTime;

        public float AutoLevelUpWaitingTime => _autoLevelUpWaitingTime;

        public int GetMergeCost(int level) => _mergeCosts[Mathf.Clamp(level, 0, _mergeCosts.Count - 1)];
    }
}
