/*
 * Rotates the crane lift around its local Y axis between -8 and 0 degrees using iTween, and shows
 * the crane button whenever the component is enabled. Start tilts the lift to -8 once and
 * registers the click handler; each later click rotates to the other end.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CranePlayer : MonoBehaviour {

    [SerializeField] private GameObject craneLiftObject;
    [SerializeField] private Button craneButton;

    /// <summary>
    /// Starts false, so the first click rotates the lift to 0 and sets it true; the second click
    /// returns it to -8 and clears it. Each iTween call takes 3 seconds after a 1-second delay.
    /// </summary>
    private bool moveUpward;
    private void OnEnable() {
        EnableDisableButton(true);
    }

    void Start () {
        registerEvent();
        iTween.RotateTo(craneLiftObject, iTween.Hash("Rotation", new Vector3(0, -8, 0), "time", 3.0f, "islocal", true, "easetype", "linear", "delay", 1.0f));
	}

	// Update is called once per frame
	void Update () {

    }

    private void OnDisable() {
    }

    private void registerEvent() {
        // Start runs only once per component, so this listener is added once even when OnEnable
        // runs again.
        craneButton.onClick.AddListener(moveLifterOnClick);
    }

    public void EnableDisableButton(bool buttonState)
    {
        craneButton.gameObject.SetActive(buttonState);
    }

    public void moveLifterOnClick() {

        if(moveUpward) {
            moveUpward = false;
            iTween.RotateTo(craneLiftObject, iTween.Hash("Rotation", new Vector3(0, -8, 0), "time", 3.0f, "islocal", true, "easetype", "linear", "delay", 1.0f));

        } else {
            iTween.RotateTo(craneLiftObject, iTween.Hash("Rotation", new Vector3(0, 0, 0), "time", 3.0f, "islocal", true, "easetype", "linear", "delay", 1.0f));
            moveUpward = true;
        }
    }
}
