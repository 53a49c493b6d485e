// Stand-in for the Unity engine's video player: no picture, only the clip's length on the engine's clock.
namespace UnityEngine.Video {
    public class VideoPlayer : MonoBehaviour {
        public delegate void EventHandler (VideoPlayer source);

        public event EventHandler loopPointReached;

        /// <summary>The clip's length in seconds.</summary>
        public double length;

        void Start () {
            Invoke("End", (float)length);
        }

        void End () {
            loopPointReached?.Invoke(this);
        }
    }
}
