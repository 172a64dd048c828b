// Stands in for the Unity engine's UI: images, texts and buttons, drawn nowhere.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            Action listeners;

            public void AddListener(Action call)
            {
                listeners += call;
            }

            /// <summary>What a touch on the button does.</summary>
            public void Invoke()
            {
                listeners?.Invoke();
            }
        }
    }
}
