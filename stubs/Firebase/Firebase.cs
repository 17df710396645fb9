// Stand-in for the Firebase SDK (FirebaseApp dependency check): answers that every dependency is available.
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus { Available, UnavailableDisabled, UnavailableInvalid, UnavilableMissing, UnavailablePermission, UnavailableUpdaterequired, UnavailableUpdating, UnavailableOther }
    public enum LogLevel { Verbose, Debug, Info, Warning, Error, Assert }

    public sealed class FirebaseApp
    {
        public static LogLevel LogLevel { get; set; } = LogLevel.Info;
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync() => Task.FromResult(DependencyStatus.Available);
    }
}
