using UnityEngine;

namespace ValdaRix.Battle
{
    // MonoPool 이 이름으로 내주는 오브젝트
    public class MonoPoolable : MonoBehaviour
    {
    }

    /// <summary>
    /// Registered with InitPool under their full type names.
    /// </summary>
    public class FreezeMonoBuffer : MonoPoolable
    {
    }

    public class BurnMonoBuffer : MonoPoolable
    {
    }
}
