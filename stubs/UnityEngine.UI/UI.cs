// Stand-in for Unity's UI elements (Text, Image, Slider, Toggle). It is not Unity's code: nothing is
// drawn; each element keeps its value, and a Slider keeps its value within 0..1 as Unity does.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize = 14;
        public Color color = Color.white;
        public Font font;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Slider : Behaviour
    {
        float _value;
        public float value { get { return _value; } set { _value = Mathf.Clamp01(value); } }
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }
}
