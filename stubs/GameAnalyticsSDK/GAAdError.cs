// Stand-in for the GameAnalytics SDK's ad error enum (GameAnalyticsSDK).
namespace GameAnalyticsSDK
{
    public enum GAAdError
    {
        Unknown,
    }
}
