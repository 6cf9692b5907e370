// Replacement for the MovementEffects "Timing" coroutine runner (not the original package): runs
// IEnumerator<float> coroutines on the engine's frames from an object of the current scene, so
// they end with that scene.
using System.Collections.Generic;
using UnityEngine;

namespace MovementEffects
{
    public class Timing : MonoBehaviour
    {
        static Timing instance;
        readonly List<IEnumerator<float>> routines = new List<IEnumerator<float>>();
        readonly List<float> resumeTimes = new List<float>();

        // The value to yield: the game time at which the coroutine goes on.
        public static float WaitForSeconds(float waitTime)
        {
            return Time.time + waitTime;
        }

        // Runs the coroutine at once up to its first yield, then on later frames.
        public static void RunCoroutine(IEnumerator<float> coroutine)
        {
            if (!instance)
            {
                instance = new GameObject("Timing Controller").AddComponent<Timing>();
            }
            if (coroutine.MoveNext())
            {
                instance.routines.Add(coroutine);
                instance.resumeTimes.Add(coroutine.Current);
            }
        }

        void Update()
        {
            for (int i = routines.Count - 1; i >= 0; i--)
            {
                if (Time.time < resumeTimes[i]) continue;
                IEnumerator<float> coroutine = routines[i];
                routines.RemoveAt(i);
                resumeTimes.RemoveAt(i);
                if (coroutine.MoveNext())
                {
                    routines.Add(coroutine);
                    resumeTimes.Add(coroutine.Current);
                }
            }
        }
    }
}
