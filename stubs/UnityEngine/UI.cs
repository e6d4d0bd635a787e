// Stand-in for the Unity engine's UI: the Button, Image and Text members the scripts use.
namespace UnityEngine.UI
{
    public class Button : Component
    {
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private System.Action listeners;

            public void AddListener(System.Action call) => listeners += call;

            /// <summary>
            /// In this stub only Invoke fires listeners; nothing reacts to pointer clicks.
            /// </summary>
            public void Invoke() => listeners?.Invoke();
        }
    }

    public class Image : Component
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Text : Component
    {
        public string text;
    }
}
