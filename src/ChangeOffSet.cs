/*
 * Scrolls this object's main texture along X or Y while canChangeOffet is set. Update reapplies
 * the offset every frame, and the CanChangeOffet property lets other scripts switch scrolling on
 * or off.
 */
using UnityEngine;

public class ChangeOffSet : MonoBehaviour {

    public enum OffSetAxis {X,Y};
    public OffSetAxis offSetAxis;

    Renderer rend;

    [SerializeField]
    private bool canChangeOffet;

    [SerializeField]
    private float scrollSpeed = 0.5f;

    // Use this for initialization
    void Start () {
        rend = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
        ChangeOffSetMethod();
    }

    public bool CanChangeOffet {
        get {
            return canChangeOffet;
        }

        set {
            canChangeOffet = value;
        }
    }

    private void ChangeOffSetMethod () {
        if (canChangeOffet) {
            // The offset comes from total elapsed time, not a running sum. At Time.time 4 with
            // speed 0.5 it is 2, so turning scrolling off and on again skips ahead rather than
            // resuming.
            float offSet = Time.time * scrollSpeed;
            if (offSetAxis == OffSetAxis.X) {
                rend.material.mainTextureOffset = new Vector2 (offSet, 0);
            } else if (offSetAxis == OffSetAxis.Y) {
                rend.material.mainTextureOffset = new Vector2 (0, offSet);
            }
        }
    }
    
}
