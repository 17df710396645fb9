using System;
using System.Collections.Generic;
using UnityEngine;

namespace Lanlezo.Core
{
    [Serializable]
    public class SkinTableInfo
    {
        public int piece_cnt;
        public int adType;
    }

    // 코어 설정 (Resources/DecayCoreManager) : 저장 키 (-1 : 평문), 스킨 테이블
    public class DecayCoreManager : ScriptableObject
    {
        public static DecayCoreManager Inst => Resources.Load<DecayCoreManager>("DecayCoreManager");

        public int EncodedKey = -1;
        public bool IsRemote;
        public List<SkinTableInfo> SkinTableInfo = new List<SkinTableInfo>();

        public SkinTableInfo GetSkinTableInfo(int skinID, int defaultID)
        {
            return skinID >= 0 && skinID < SkinTableInfo.Count ? SkinTableInfo[skinID] : SkinTableInfo[defaultID];
        }
    }
}
