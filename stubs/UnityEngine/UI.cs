// Stand-in for the engine (UnityEngine.UI): not Unity itself, only the plain behaviour the scripts need.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>
    /// onClick is what the scene binds the button to; the host calls it for a click.
    /// </summary>
    public class Button : Behaviour
    {
        public bool interactable = true;
        public Action onClick;
    }
}
