// Stand-in for the Unity engine: Object, the base of every engine object. A destroyed object
// compares equal to null and converts to false, as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object)) return false;
            return this == (Object)other;
        }

        /// <summary>
        /// Unity returns the object's instance ID here; this stub, which has no IDs, gives the
        /// runtime identity hash instead.
        /// </summary>
        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        // A GameObject or component is copied with its whole object, children and components;
        // any other object is copied field by field.
        public static Object Instantiate(Object original)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject go = original as GameObject;
            Component component = original as Component;
            if (go == null && component == null)
            {
                // A shallow copy, unlike Unity, which copies the serialized fields: a list or
                // array field of the clone is the same instance as the original's.
                Object copy = (Object)original.MemberwiseClone();
                copy.destroyed = false;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject source = go != null ? go : component.gameObject;
            GameObject clone = Cloning.Clone(source, map);
            clone.name = source.name + "(Clone)";
            EngineLoop.RefreshActive(clone);
            return go != null ? (Object)clone : map[component];
        }

        // Destroyed at the end of the frame (or after t seconds).
        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            EngineLoop.QueueDestroy(obj, Time.now + t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj == null) return;
            EngineLoop.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component) go = ((Component)target).gameObject;
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
        }
    }
}
