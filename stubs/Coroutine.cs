// Stands in for the Unity engine: coroutines and what they may yield.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Coroutine
    {
        internal static readonly List<Coroutine> running = new List<Coroutine>();

        internal readonly MonoBehaviour owner;
        private readonly Stack<IEnumerator> routines = new Stack<IEnumerator>();
        private float waitTime;
        private bool waitRealtime;
        private int lastFrame = -1;

        internal Coroutine(MonoBehaviour _owner, IEnumerator _routine)
        {
            owner = _owner;
            routines.Push(_routine);
        }

        /// <summary>
        /// Resumes the routine once a frame: null waits a frame, the waits count down their time, and a
        /// nested routine runs inside until it ends.
        /// </summary>
        internal void Step()
        {
            if (lastFrame == EngineLoop.frameCount) return;
            lastFrame = EngineLoop.frameCount;

            waitTime -= waitRealtime ? Time.unscaledDeltaTime : Time.deltaTime;
            if (waitTime > 0) return;

            while (routines.Count > 0)
            {
                if (!routines.Peek().MoveNext())
                {
                    routines.Pop();
                    continue;
                }

                object current = routines.Peek().Current;
                if (current is IEnumerator nested)
                {
                    routines.Push(nested);
                    continue;
                }

                waitRealtime = current is WaitForSecondsRealtime;
                waitTime = (current as WaitForSeconds)?.seconds ?? (current as WaitForSecondsRealtime)?.seconds ?? 0;
                return;
            }

            running.Remove(this);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float _seconds) => seconds = _seconds;
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float _seconds) => seconds = _seconds;
    }
}
