// Stand-in for UnityEngine.EventSystems: EventTrigger runs its entries for the pointer events that
// the host sends.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public enum EventTriggerType
    {
        PointerDown,
        PointerUp,
        PointerClick
    }

    public class BaseEventData
    {
    }

    public class EventTrigger : MonoBehaviour
    {
        public List<Entry> triggers = new List<Entry>();

        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }

        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        /// <summary>
        /// Runs the callbacks of the entries for that event.
        /// </summary>
        public void OnEvent(EventTriggerType eventID, BaseEventData eventData)
        {
            foreach (Entry entry in triggers.ToArray())
            {
                if (entry.eventID == eventID)
                {
                    entry.callback.Invoke(eventData);
                }
            }
        }
    }
}
