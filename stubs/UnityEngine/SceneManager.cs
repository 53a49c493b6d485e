// Stand-in for the Unity engine's scene manager: the engine ends the scene's objects, the host builds the next.
namespace UnityEngine.SceneManagement {
    public struct Scene {
        public string name { get; internal set; }
    }

    public static class SceneManager {
        public static void LoadScene (string sceneName) {
            Engine.Load(sceneName);
        }

        public static Scene GetActiveScene () {
            return new Scene { name = Engine.scene };
        }
    }
}
