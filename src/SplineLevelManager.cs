/*
 * Half a second after Start, destroys the splines listed before the current level's entry at index
 * currentLevel − 1, keeping that entry and all later ones. For example, at level 3 it destroys
 * elements 0 and 1.
 */
using UnityEngine;

public class SplineLevelManager : MonoBehaviour {

	
    [SerializeField]
    private GameObject[] splineArray;
	// Use this for initialization
	void Start () 
    {
        Invoke("EnableSplineOnLevel", 0.5f);
	}
	
	// Update is called once per frame
	void Update ()
    {
        
	}

    private void EnableSplineOnLevel()
    {
        for (int i = 0; i < Singleton<GameManager>.Instance.currentLevel; i++)
        {
            // Comparing objects rather than indices also spares an earlier slot that holds the
            // same object as the current level.
            if (this.splineArray[i] != this.splineArray[Singleton<GameManager>.Instance.currentLevel - 1])
            {
                Destroy(splineArray[i]);
            }
        }
    }
}
