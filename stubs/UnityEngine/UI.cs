// Stand-in for Unity's UI components (UnityEngine.UI): a label's text, a slider's value, a toggle.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        float current;

        public float value
        {
            get { return current; }
            set { current = Mathf.Clamp(value, 0, 1); }
        }
    }

    public class Toggle : Component
    {
        public bool isOn;
    }
}
