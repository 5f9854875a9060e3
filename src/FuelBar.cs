/*
 * Starts the fuel bar empty; RefillTheFuel then fills it step by step and reports the task
 * complete to GameManager once it is full.
 */
using UnityEngine;
using UnityEngine.UI;

public class FuelBar : MonoBehaviour {

    [SerializeField]
    private Image fuelImageFill;

    private const float fuelRefillRate = 0.01f;
    private bool oneTimeOnly;

    private void Start () {
        fuelImageFill.fillAmount = 0;
    }
    private void Update () {
    }

    public void RefillTheFuel () {
        // After a 2-second delay this ticks every 0.01 s, adding 0.01 each tick, so the bar fills
        // in about 100 ticks, roughly one second.
        InvokeRepeating ("FuelRefilling", 2f, fuelRefillRate);
    }
    private void FuelRefilling () {
        if (fuelImageFill.fillAmount < 1) {
            fuelImageFill.fillAmount += fuelRefillRate;
        } else {
            // Once the bar reaches 1, the repeating call stops and the task is reported done.
            CancelInvoke ("FuelRefilling");
            Singleton<GameManager>.Instance.TaskComplete ();
        }
    }
}
