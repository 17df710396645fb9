// Stand-in for the maker's game SDK account and partner settings (scGame, scPartner); no server.
namespace Lanlezo
{
    public static class scGame
    {
        public class AccountInfo { public string uuid = UnityEngine.SystemInfo.deviceUniqueIdentifier; }
        public static AccountInfo Account { get; } = new AccountInfo();
        public static GameSettings Settings { get; } = new GameSettings();
    }

    public static class scPartner
    {
        public class PartnerSettings { public string PartnerName = ""; public string PartnerLogoPath = ""; }
        public static PartnerSettings Settings { get; } = new PartnerSettings();
    }
}
