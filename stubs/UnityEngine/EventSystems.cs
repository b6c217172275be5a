// Stand-in for Unity's UnityEngine.EventSystems pointer events (handlers and PointerEventData); Input.PressPointer sends them.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public class PointerEventData
    {
        /// <summary>
        /// Unity's constructor takes an EventSystem; this one only the position.
        /// </summary>
        internal PointerEventData(Vector2 position)
        {
            this.position = position;
        }

        public Vector2 position { get; set; }
    }
}
