// Stand-in for the engine (UnityEngine): not Unity itself, only the plain behaviour the scripts need.
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// Base of the scripts; the engine loop sends them their messages by name.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Runs the routine to its first yield now; the engine loop resumes it when its wait is over.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            EngineLoop.Run(routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }

        internal float Seconds { get; }
    }

    public class WaitForFixedUpdate
    {
    }
}
