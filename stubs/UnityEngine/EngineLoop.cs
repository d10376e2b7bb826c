// Stand-in for the engine's player loop: not Unity. It calls Awake when objects are loaded or
// instantiated, Start before their next frame, moves tweens on by frame, and destroys objects at
// the end of the frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DG.Tweening;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public const float FrameTime = 1f / 60f;

        static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
        static readonly List<GameObject> destroying = new List<GameObject>();

        /// <summary>
        /// Calls Awake on every script of these hierarchies now, and Start before the next frame.
        /// </summary>
        public static void Load(params GameObject[] roots)
        {
            foreach (GameObject root in roots)
                foreach (MonoBehaviour behaviour in Behaviours(root))
                {
                    Call(behaviour, "Awake");
                    starting.Add(behaviour);
                }
        }

        public static void Step()
        {
            MonoBehaviour[] toStart = starting.ToArray();
            starting.Clear();
            foreach (MonoBehaviour behaviour in toStart)
                Call(behaviour, "Start");
            DOTween.Step(FrameTime);
            foreach (GameObject obj in destroying)
                obj.transform.SetParent(null);
            destroying.Clear();
        }

        public static void RunUntilIdle()
        {
            do
                Step();
            while (starting.Count > 0 || destroying.Count > 0 || DOTween.playing.Count > 0);
        }

        internal static void Destroy(GameObject obj) => destroying.Add(obj);

        static List<MonoBehaviour> Behaviours(GameObject root)
        {
            List<MonoBehaviour> found = root.components.OfType<MonoBehaviour>().ToList();
            foreach (Transform child in root.transform.children)
                found.AddRange(Behaviours(child.gameObject));
            return found;
        }

        // Unity calls the message on the script's own class or the nearest base that declares it,
        // whatever its access.
        static void Call(MonoBehaviour behaviour, string message)
        {
            for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method != null)
                {
                    method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }
}
