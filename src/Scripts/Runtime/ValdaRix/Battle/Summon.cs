using System;
using Random = UnityEngine.Random;
using UnityEngine;
using Lanlezo.Statics;

namespace ValdaRix.Battle
{
    public class Summon : Unit
    {
        [Header("=====[Summon]=====")]
        [SerializeField] SummonInfo _info_Summon;


        public SummonInfo Info_Summon => _info_Summon;



        public void InitSummonInfo(SummonInfo summonInfo)
        {
            _info_Summon = summonInfo;
        }
    }
}
