/*
 * Deactivates this GameObject timeToHide seconds (0 to 10) after each enable, so every re-enable
 * restarts the countdown.
 */
using UnityEngine;

public class HideObject : MonoBehaviour
{
    [SerializeField]
    [Range(0.0f, 10f)]
    float timeToHide;

    #region Built In Methods
    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {

    }
    #endregion

    #region Custom Methods

    private void OnEnable()
    {
        Invoke("HideThisObject", timeToHide);
    }

    private void HideThisObject()
    {
        gameObject.SetActive(false);
    }
    #endregion
}
