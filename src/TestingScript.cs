using UnityEngine;

public class TestingScript : MonoBehaviour {
    
    // Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Near 0 the angles are compared in -180..180 so wrapping ranges clamp correctly. For example,
    /// with min 340 and max 20, 350 stays 350 and 300 becomes 340.
    /// </summary>
    private float ClampAngle (float angle, float min, float max) {

        if (angle < 90 || angle > 270)
        {       // if angle in the critic region...
            if (angle>180f) angle -= 360f;  // convert all angles to -180..+180
            if (max>180f) max -= 360f;
            if (min>180f) min -= 360f;
        }
        angle = Mathf.Clamp (angle, min, max);
        if (angle < 0f) angle += 360f;  // if angle negative, convert to 0..360
        return angle;
    }
}
