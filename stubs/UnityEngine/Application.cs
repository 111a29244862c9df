// Stand-in for the Unity engine: Application, whose paths and flags the host sets.
namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath { get; set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "persistent");
        public static bool isEditor { get; set; }
        public static bool isPlaying { get; set; } = true;
        public static int targetFrameRate { get; set; } = -1;
    }
}
