using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace FMod
{
    /// <summary>
    /// Writes a value to a text on the first frame and whenever it differs from the one shown.
    /// </summary>
    public abstract class ValueDisplayer<T> : MonoBehaviour
    {
        [SerializeField]
        private Text text;

        private bool shown;
        private T shownValue;

        /***************************************/

        public void Update()
        {
            T value = GetCurrentValue();
            if (shown && !IsDifferentValue(shownValue, value))
            {
                return;
            }

            shown = true;
            shownValue = value;
            text.text = GetString(value);
        }

        protected abstract T GetCurrentValue();

        protected virtual string GetString(T value)
        {
            return value.ToString();
        }

        protected virtual bool IsDifferentValue(T oldValue, T newValue)
        {
            return !EqualityComparer<T>.Default.Equals(oldValue, newValue);
        }
    }
}
