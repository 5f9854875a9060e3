using UnityEngine;

public class CheckPoint : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnTriggerEnter (Collider other) {
        if (other.gameObject.tag == "Player") {
            // The collider is disabled first so this checkpoint reports its task only once.
            this.gameObject.GetComponent<Collider>().enabled = false;
            Singleton<GameManager>.Instance.TaskComplete ();
        }
    }
}
