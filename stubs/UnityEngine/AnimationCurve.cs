// Stand-in for the Unity engine: AnimationCurve and Keyframe, a curve given by its keys.
using System;

namespace UnityEngine
{
    public struct Keyframe
    {
        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
        }

        public float time { get; set; }
        public float value { get; set; }
    }

    [Serializable]
    public class AnimationCurve
    {
        Keyframe[] curveKeys;

        public AnimationCurve(params Keyframe[] keys)
        {
            curveKeys = (Keyframe[])keys.Clone();
        }

        // A copy, as in Unity: changing it leaves the curve as it was.
        public Keyframe[] keys
        {
            get { return (Keyframe[])curveKeys.Clone(); }
            set { curveKeys = (Keyframe[])value.Clone(); }
        }
    }
}
