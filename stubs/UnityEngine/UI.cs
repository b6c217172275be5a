// Stand-in for Unity's uGUI (UnityEngine.UI): the components hold their values; nothing is drawn.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        static Material sDefaultMaterial;
        Material mMaterial;

        public Color color = Color.white;
        public bool raycastTarget = true;

        // A graphic without its own material uses the one default UI material that all graphics share.
        public Material material
        {
            get
            {
                if (mMaterial != null) return mMaterial;
                if (sDefaultMaterial == null) sDefaultMaterial = new Material();
                return sDefaultMaterial;
            }
            set { mMaterial = value; }
        }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;

        // Sizes the rect to the sprite's pixel size.
        public void SetNativeSize()
        {
            if (sprite == null) return;
            GetComponent<RectTransform>().sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }

    public class Selectable : MonoBehaviour
    {
        Image mImage;

        public bool interactable = true;

        // The target graphic: the Image on the same object unless one is assigned.
        public Image image
        {
            get { return mImage != null ? mImage : GetComponent<Image>(); }
            set { mImage = value; }
        }
    }

    public class Button : Selectable
    {
        [System.Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class InputField : Selectable
    {
        public string text = "";
    }

    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content;
    }

    public class GridLayoutGroup : MonoBehaviour
    {
        public Vector2 cellSize = new Vector2(100f, 100f);
    }
}
