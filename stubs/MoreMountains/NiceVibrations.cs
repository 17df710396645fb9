// Stand-in for MoreMountains.NiceVibrations (device haptics): there is no device here, so a haptic does nothing.
namespace MoreMountains.NiceVibrations
{
    public enum HapticTypes { Selection, Success, Warning, Failure, LightImpact, MediumImpact, HeavyImpact, RigidImpact, SoftImpact, None }

    public static class MMVibrationManager
    {
        public static void Haptic(HapticTypes type) { }
    }
}
