// Stand-in for the Unity engine: MonoBehaviour, the base of game scripts. The frame loop
// (EngineLoop) sends it Awake, OnEnable, Start, Update, LateUpdate, OnDisable and OnDestroy.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool onEnableSent;
        internal bool started;

        // Runs the routine at once up to its first yield; the frame loop resumes it.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineLoop.StartCoroutine(this, routine);
        }

        // A routine started by its method's name can be stopped by that name.
        public Coroutine StartCoroutine(string methodName)
        {
            Coroutine co = StartCoroutine((IEnumerator)Messages.Find(GetType(), methodName, true).Invoke(this, null));
            if (co != null) co.methodName = methodName;
            return co;
        }

        public void StopCoroutine(string methodName)
        {
            EngineLoop.StopCoroutines(this, methodName);
        }

        public void Invoke(string methodName, float time)
        {
            EngineLoop.AddInvoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineLoop.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            EngineLoop.CancelInvoke(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            EngineLoop.CancelInvoke(this, methodName);
        }
    }
}
