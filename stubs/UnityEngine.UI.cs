// Stand-in for Unity's UI package (UnityEngine.UI): the state of the UI components that the game's
// scripts set and read, with no drawing or input; the example delivers the clicks.
using System;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        float fill = 1;

        public Sprite sprite;

        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0f, 1f);
        }
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public Image image => GetComponent<Image>();
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn;
    }

    public class Slider : MonoBehaviour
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
