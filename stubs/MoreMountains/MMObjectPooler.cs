// Stand-in for MoreMountains.Tools.MMObjectPooler (Feel/TopDown Engine); only named as a using alias target.
namespace MoreMountains.Tools
{
    public class MMObjectPooler : UnityEngine.MonoBehaviour
    {
    }
}
