// Stand-in for Unity's UI components (Text, Image, Button, Slider): plain state with Unity's clamps, nothing drawn.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color color = new Color(0.2f, 0.2f, 0.2f);
    }

    public class Image : Behaviour
    {
        float fill = 1f;
        public Sprite overrideSprite;
        /// <summary>Clamped to 0..1.</summary>
        public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Slider : Behaviour
    {
        float current;
        public float minValue = 0f, maxValue = 1f;
        /// <summary>Clamped to minValue..maxValue.</summary>
        public float value { get { return current; } set { current = Math.Clamp(value, minValue, maxValue); } }
    }
}
