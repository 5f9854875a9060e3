// Stand-in for UnityEngine.UI's Image, Button and Text: they hold what the scripts set; Button runs
// its onClick for a click that the host sends. Nothing is drawn.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        private float fill = 1f;

        public Sprite sprite;
        public Color color = Color.white;

        /// <summary>
        /// Kept within 0..1.
        /// </summary>
        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp(value, 0f, 1f); }
        }
    }

    public class Button : MonoBehaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public bool interactable = true;

        public class ButtonClickedEvent : UnityEvent
        {
        }

        /// <summary>
        /// A click runs onClick only on an enabled, interactable button of an active object.
        /// </summary>
        public void Press()
        {
            if (enabled && interactable && gameObject.activeInHierarchy)
            {
                onClick.Invoke();
            }
        }
    }

    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
    }
}
