// Stand-in for Unity's UnityEngine.UI Button and Image: not Unity, only the members that the
// game's scripts and the start call.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        // A property, so that a copy of the button gets listeners of its own.
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call) => listeners.Add(call);

            public void RemoveAllListeners() => listeners.Clear();

            /// <summary>
            /// Clicks the button.
            /// </summary>
            public void Invoke()
            {
                foreach (Action call in listeners.ToArray())
                    call();
            }
        }
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }
}
