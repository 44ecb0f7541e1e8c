// Stand-in for the engine's Application (UnityEngine): levels are code that Host.RegisterLevel names;
// LoadLevel runs one at the end of the frame. Written for this project's scripts.
namespace UnityEngine
{
    public enum RuntimePlatform { WindowsPlayer = 2, LinuxPlayer = 13 }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; } = "";
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        /// <summary>True once Quit was called: the host stops its player then.</summary>
        public static bool quitRequested { get; private set; }

        internal static void Reset() { loadedLevel = 0; loadedLevelName = ""; quitRequested = false; }

        public static void LoadLevel(int index) { Host.RequestLevel(index); }
        public static void LoadLevel(string name) { Host.RequestLevel(Host.LevelIndex(name)); }
        public static void Quit()
        {
            quitRequested = true;
            foreach (GameObject go in Host.AllObjects()) Host.Send(go, "OnApplicationQuit", null);
        }
    }
}
