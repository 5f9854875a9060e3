/*
 * Moves this object along one local axis with iTween. GameObjectMovement(true) goes to
 * startPosition and GameObjectMovement(false) to endPosition, linearly over timeTake seconds.
 */
using UnityEngine;

public class ITweenMovement : MonoBehaviour {

    public enum AXIS {X,Y,Z}
    public AXIS movementAxis;

    [SerializeField]
    private float startPosition;

    [SerializeField]
    private float endPosition;

    [SerializeField]
    private float timeTake;


    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Moves the object to endPosition.
    /// </summary>
    private void TestingMethod () {
        GameObjectMovement (false);
    }

    public void GameObjectMovement (bool originalPos) {
        float targetPos = 0f;

        // ItweenMoveMethod returns its argument unchanged, so the target depends only on
        // originalPos.
        if (ItweenMoveMethod(originalPos)) {
            targetPos = startPosition;
        } else {
            targetPos = endPosition;
        }
        // Only the coordinate for the selected axis is put in the hash.
        switch (movementAxis) {
            case AXIS.X:
                iTween.MoveTo (this.gameObject, iTween.Hash ("x", targetPos, "time", timeTake, "islocal", true, "easetype", "linear", "looptype", "once"));
                break;
            case AXIS.Y:
                iTween.MoveTo (this.gameObject, iTween.Hash ("y", targetPos, "time", timeTake, "islocal", true, "easetype", "linear", "looptype", "once"));
                break;
            case AXIS.Z:
                iTween.MoveTo (this.gameObject, iTween.Hash ("z", targetPos, "time", timeTake, "islocal", true, "easetype", "linear", "looptype", "once"));
                break;
        }
       
    }
    private bool ItweenMoveMethod (bool positionState) {
        return positionState;
    }
}
