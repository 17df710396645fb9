namespace Lanlezo.Core
{
    public static class CoreConst
    {
        public const string USER_DATA_KEY = "USER_DATA";
        public const int DEFAULT_KEY_CNT = 3;
        public const int BANNER_IDX_MAX = 10;
        public const int SKIN_ID_MAX = 100;
        public const int STORE_UI_ENABLE = 1;
        public const int STORE_UI_INCEASE_PIECE = 1;
    }
}
