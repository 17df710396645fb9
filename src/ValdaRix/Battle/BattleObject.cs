/*
 * Component carrying an inspector-serialized battle-object type that code can also read and
 * overwrite at runtime.
 */
using UnityEngine;

using ValdaRix.Common;

namespace ValdaRix.Battle
{
    public class BattleObject : BehaviourBase
    {
        [SerializeField] private E_BattleObjectType _battleObjectType;
        public E_BattleObjectType BattleObjectType { get => _battleObjectType; set => _battleObjectType = value; }
    }
}
