// Stand-in for Unity's UI (UnityEngine.UI): Text, Image and Button, with what src/ calls.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Button : Component
    {
        public bool interactable = true;
        /// <summary>
        /// Here this is the object's first Image; in Unity it is the settable target graphic.
        /// </summary>
        public Image image => GetComponent<Image>();
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> calls = new List<Action>();
            public void AddListener(Action call) => calls.Add(call);
            public void Invoke() { foreach (var call in calls) call(); }
        }
    }
}
