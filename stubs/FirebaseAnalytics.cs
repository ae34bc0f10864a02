// Stand-in for Firebase Analytics: an event is printed, not sent.
namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name) { System.Console.WriteLine("event: " + name); }
    }
}
