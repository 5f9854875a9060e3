/*
 * At start, adds a PointerDown entry to buttonOne's EventTrigger so that pressing the button logs
 * a message.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class PointterEventSript : MonoBehaviour {

        public Button buttonOne;
    // Use this for initialization
    void Start () {
        setEvent();
    }
	
    public void setEvent()
    {
        // The button needs an EventTrigger component. Each setEvent call appends another entry, so
        // calling it twice logs twice per press.
        var eventTrigger = buttonOne.GetComponent<EventTrigger>();
        var entryDown = new EventTrigger.Entry();
        entryDown.eventID = EventTriggerType.PointerDown;
        entryDown.callback = new EventTrigger.TriggerEvent();
        entryDown.callback.AddListener(TestFunc);
        eventTrigger.triggers.Add(entryDown);
    }
	
    public void TestFunc(BaseEventData baseEvent)
    {
        Debug.Log("Lo and behold");
    }
}
