// The stand-in for Unity's UI and scene modules, beside UnityEngine.cs
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Each scene's builder, registered by the host
        public static Dictionary<string, Func<GameObject[]>> scenes = new();
        public static string next;

        /// <summary>
        /// Unknown names fail later, in Frame, not here as in Unity.
        /// </summary>
        public static void LoadScene(string name) => next = name;
    }
}
