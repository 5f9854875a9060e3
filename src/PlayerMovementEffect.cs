/*
 * Carries no behavior: its constructor, Start and Update are all empty.
 */
using UnityEngine;

public class PlayerMovementEffect : MonoBehaviour {


    public PlayerMovementEffect() {
    }

    void Start () {

	}

	void Update () {
         
    }
}
