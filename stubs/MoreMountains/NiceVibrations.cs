// Stand-in for MoreMountains.NiceVibrations (device haptics): there is no device here, so a haptic does nothing.
namespace MoreMountains.NiceVibrations
{
    public enum HapticTypes { MediumImpact = 5 }

    public static class MMVibrationManager
    {
        public static void Haptic(HapticTypes type) { }
    }
}
