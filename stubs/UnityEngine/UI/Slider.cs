// Stand-in for Unity's UI slider (UnityEngine.UI.Slider): a value kept within its range.
using System;

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float minValue;
        public float maxValue = 1f;
        float current;

        public float value { get => current; set => current = Math.Clamp(value, minValue, maxValue); }
    }
}
