using UnityEngine;

namespace ValdaRix.Battle
{
    // An object MonoPool hands out by name.
    public class MonoPoolable : MonoBehaviour
    {
    }

    public class FreezeMonoBuffer : MonoPoolable
    {
    }

    public class BurnMonoBuffer : MonoPoolable
    {
    }
}
