// Stands in for the Firebase analytics service. Plain stand-in: nothing is sent anywhere; logged
// events are printed through the host.
namespace Firebase
{
    public class FirebaseApp
    {
        public static FirebaseApp DefaultInstance { get; } = new FirebaseApp();

        public string DatabaseUrl { get; internal set; }
    }
}

namespace Firebase.Unity.Editor
{
    public static class FirebaseEditorExtensions
    {
        public static void SetEditorDatabaseUrl(this FirebaseApp app, string url)
        {
            app.DatabaseUrl = url;
        }
    }
}

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, string parameterName, int parameterValue)
        {
            UnityEngine.Host.Print("Analytics: " + name + " " + parameterName + "=" + parameterValue);
        }
    }
}
