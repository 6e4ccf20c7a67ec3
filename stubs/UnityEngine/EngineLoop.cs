// Stand-in for the engine (UnityEngine): not Unity itself, only the plain behaviour the scripts need.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// The engine's frame, which the host drives: time moves on by a fixed step, the scripts get Start
    /// and Update, the triggers passed are reported, and the coroutines whose wait is over resume.
    /// </summary>
    public static class EngineLoop
    {
        /// <summary>
        /// A power of two, so that game time adds up exactly.
        /// </summary>
        public const float step = 1f / 32f;

        private static readonly List<(IEnumerator routine, int frame, float resumeAt)> _coroutines = new List<(IEnumerator routine, int frame, float resumeAt)>();
        private static int _frame;

        public static void RunFrame()
        {
            Scene scene = SceneManager.GetActiveScene();
            _frame++;
            Time.deltaTime = step;
            Time.time += step;
            StartScripts(scene);

            List<Collider2D> colliders = Components<Collider2D>(scene);
            Dictionary<Collider2D, float> before = colliders.ToDictionary(collider => collider, collider => collider.transform.eulerAngles.z);
            foreach (MonoBehaviour script in Components<MonoBehaviour>(scene))
            {
                Send(script, "Update");
            }
            CheckTriggers(colliders, before);

            foreach ((IEnumerator routine, int frame, float resumeAt) coroutine in _coroutines.ToList())
            {
                if (_frame > coroutine.frame && Time.time >= coroutine.resumeAt)
                {
                    _coroutines.Remove(coroutine);
                    Run(coroutine.routine);
                }
            }
        }

        /// <summary>
        /// Runs the routine to its next yield and, unless it has ended, keeps it until its wait is over:
        /// WaitForSeconds until Time.time reaches its end, anything else until the next frame.
        /// </summary>
        internal static void Run(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                float seconds = routine.Current is WaitForSeconds wait ? wait.Seconds : 0f;
                _coroutines.Add((routine, _frame, Time.time + seconds));
            }
        }

        internal static void Load(Scene scene)
        {
            foreach (MonoBehaviour script in Components<MonoBehaviour>(scene))
            {
                Invoke(script, "Awake");
            }
            StartScripts(scene);
        }

        internal static void Unload(Scene scene)
        {
            _coroutines.Clear();
            foreach (MonoBehaviour script in Components<MonoBehaviour>(scene))
            {
                Invoke(script, "OnDestroy");
            }
        }

        private static void StartScripts(Scene scene)
        {
            foreach (MonoBehaviour script in Components<MonoBehaviour>(scene))
            {
                if (!script.started && IsOn(script))
                {
                    script.started = true;
                    Invoke(script, "Start");
                }
            }
        }

        /// <summary>
        /// A moving collider that passes the z angle of another collider's object gets that collider
        /// in OnTriggerEnter2D, sent to the scripts of its own object.
        /// </summary>
        private static void CheckTriggers(List<Collider2D> colliders, Dictionary<Collider2D, float> before)
        {
            foreach (Collider2D mover in colliders)
            {
                float moved = DeltaAngle(before[mover], mover.transform.eulerAngles.z);
                if (moved == 0f || !IsOn(mover))
                {
                    continue;
                }
                foreach (Collider2D other in colliders)
                {
                    float toOther = DeltaAngle(before[mover], other.transform.eulerAngles.z);
                    if (other != mover && IsOn(other) && toOther != 0f && Math.Sign(toOther) == Math.Sign(moved) && Math.Abs(toOther) <= Math.Abs(moved))
                    {
                        foreach (MonoBehaviour script in mover.gameObject.components.OfType<MonoBehaviour>().ToList())
                        {
                            Send(script, "OnTriggerEnter2D", other);
                        }
                    }
                }
            }
        }

        private static float DeltaAngle(float from, float to) => ((to - from) % 360f + 540f) % 360f - 180f;

        private static bool IsOn(Behaviour behaviour) => behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        private static List<T> Components<T>(Scene scene) => scene.objects.SelectMany(gameObject => gameObject.components).OfType<T>().ToList();

        /// <summary>
        /// A message reaches only scripts that are enabled on active objects.
        /// </summary>
        private static void Send(MonoBehaviour script, string message, params object[] arguments)
        {
            if (IsOn(script))
            {
                Invoke(script, message, arguments);
            }
        }

        private static void Invoke(MonoBehaviour script, string message, params object[] arguments)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }
    }
}
