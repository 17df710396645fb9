// Stand-in for the Firebase SDK (FirebaseApp dependency check): answers that every dependency is available.
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus { Available }
    public enum LogLevel { Info = 2, Error = 4 }

    public sealed class FirebaseApp
    {
        public static LogLevel LogLevel { get; set; } = LogLevel.Info;
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync() => Task.FromResult(DependencyStatus.Available);
    }
}
