/*
 * A MonoBehaviour subclass that adds no members of its own.
 */
using UnityEngine;

namespace ValdaRix.Common
{
    public class BehaviourBase : MonoBehaviour
    {
    }
}
