/*
 * Plays a one-shot UI animation on every enable. After a 1 s delay it fades from opaque to
 * transparent over 2 s. After 0.6 s it also moves on Y to YAxisEndVal over 2 s. When the move
 * completes, HideObject restores the start position and deactivates the object, so the next enable
 * replays from the same spot.
 */
using UnityEngine;

public class LeanTweenMove : MonoBehaviour
{

    private RectTransform objectRectTransform;

    public float YAxisStartVal;
    public float YAxisEndVal;
    public float XAxisVal;

    #region Built In Methods
    // Use this for initialization
    private void Awake()
    {
        objectRectTransform = GetComponent<RectTransform>();
    }

	// Use this for initialization
	void Start () 
    {

	}

    private void OnEnable()
    {
        LeanTween.alpha(objectRectTransform, 0f, 2f).setFrom(1f).setDelay(1f).setEase(LeanTweenType.easeOutQuad);
        LeanTween.moveY(gameObject.GetComponent<RectTransform>(), YAxisEndVal, 2f).setEase(LeanTweenType.easeOutQuad).setDelay(0.6f).setOnComplete(HideObject);
    }
    private void OnDisable()
    {

    }
	// Update is called once per frame
	void Update () 
    {
	}
    #endregion

    #region Specific Methods

    private void HideObject()
    {
        // The reset happens before deactivating, so the next OnEnable starts from (XAxisVal,
        // YAxisStartVal).
        gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(XAxisVal, YAxisStartVal);
        gameObject.SetActive(false);
    }
    #endregion
}
