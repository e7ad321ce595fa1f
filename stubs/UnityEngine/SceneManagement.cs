// Stand-in for the Unity engine: loading scenes by build index. The host builds each scene's
// objects when sceneLoaded is raised.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        static int active = -1;
        static int? pending;
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        /// <summary>Takes effect at the end of the frame, as in Unity.</summary>
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        internal static void EndOfFrame()
        {
            if (pending == null) return;
            active = pending.Value;
            pending = null;
            foreach (GameObject o in Engine.objects.Where(o => o.transform.parent == null && !o.keep).ToList()) Engine.DestroyNow(o);
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }

        internal static void Reset() { active = -1; pending = null; sceneLoaded = null; }
    }
}
