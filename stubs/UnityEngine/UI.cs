// Stand-in for the Unity engine's UI (not the engine): a label's text and a slider's value, kept
// within its minimum and maximum. Nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        float current;
        public float minValue;
        public float maxValue = 1;

        public float value
        {
            get => current;
            set => current = Math.Clamp(value, minValue, maxValue);
        }
    }
}
