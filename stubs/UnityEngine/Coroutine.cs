// Stand-in for the Unity engine: what a coroutine yields (YieldInstruction, WaitForSeconds,
// Coroutine, AsyncOperation). EngineLoop resumes the routine when the wait is over.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        // The name it was started by, if any.
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        // What the routine waits for: a frame number, a time, or another job.
        internal int resumeFrame;
        internal double resumeTime;
        internal object waitFor;
    }

    // The progress of LoadLevelAsync: done once the frame loop has loaded the scene.
    public class AsyncOperation : YieldInstruction
    {
        internal bool done;

        public bool isDone { get { return done; } }
    }
}
