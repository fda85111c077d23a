// A plain stand-in for Unity's UnityEngine.UI, not Unity itself: the Text, Image and Button members
// that the game's scripts and the host call.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Sprite overrideSprite;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public readonly UnityEvent onClick = new UnityEvent();

        /// <summary>What a tap does: the listeners run while the button is active and interactable.</summary>
        public void Click()
        {
            if (interactable && gameObject.activeInHierarchy)
                onClick.Invoke();
        }
    }
}
