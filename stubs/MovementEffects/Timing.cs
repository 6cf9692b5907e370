// Replacement for the MovementEffects "Timing" coroutine runner (not the original package): runs
// IEnumerator<float> coroutines on the engine's frames from a hidden object kept across scenes.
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
                GameObject runner = new GameObject("Timing Controller");
                DontDestroyOnLoad(runner);
                instance = runner.AddComponent<Timing>();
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
