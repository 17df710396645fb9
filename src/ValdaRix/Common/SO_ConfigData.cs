/*
 * A ScriptableObject holding named string settings and the stage huddle list, an id-ordered
 * NamedArrayBase of StageHuddleInfo.
 */
using System.Collections.Generic;
using Lanlezo.Statics;
using UnityEngine;

namespace ValdaRix.Common
{
    // Resources/Config: 성장 그래프 값(SamplePowGraph)과 허들 스테이지
    public class SO_ConfigData : ScriptableObject
    {
        public Dictionary<string, string> values = new Dictionary<string, string>();

        public NamedArrayBase<StageHuddleInfo> stageHuddleNamedArray = new NamedArrayBase<StageHuddleInfo>();
    }
}
