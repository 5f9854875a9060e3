using UnityEngine;
using UnityEngine.EventSystems;

public class MobileButton : MonoBehaviour {

    /// <summary>
    /// Static, so the direction is shared by every button instance and survives between scenes.
    /// </summary>
    public static bool isReverse = false;

    // Use this for initialization
    void Start()
    {
       

    }
	
	// Update is called once per frame
	void Update () 
    {
     
    }



    public void ClickOnGasButton()
    {
        // Gas always sets forward; pressing it again changes nothing.
        isReverse = false;
        print("Reverse = " + isReverse);
    }
    public void ClickOnBrakeButton()
    {
        // Brake switches to reverse rather than only slowing down.
        isReverse = true;
        print("Reverse = " + isReverse);
    }
}
