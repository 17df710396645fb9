// Stand-in for the Facebook Unity SDK (FB.Init/IsInitialized/ActivateApp): initialises at once, reaches no server.
namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(InitDelegate onInitComplete = null)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() { }
    }
}
