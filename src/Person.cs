/*
 * Walks a character toward a target Transform while IsWalk is true, and exposes calls to trigger
 * its Walk and Idle animations or to show and hide it. Movement and turning run each frame from
 * Update once another script sets IsWalk.
 */
using UnityEngine;
using DG.Tweening;


public class Person : MonoBehaviour {

    private Animator personAnimator;
    private Collider personCollider;
    [SerializeField] private Transform targetPosition;
    private Vector3 targetDir;
    private Vector3 newDir;
    private Vector3 getScale;

    [SerializeField] private bool isWalk;
    [SerializeField] private float speed;
    /// <summary>
    /// Overwritten every walking frame with speed × Time.deltaTime, so any Inspector value is
    /// replaced.
    /// </summary>
    [SerializeField] private float step;

    private void Awake () {
    }

    public bool IsWalk {
        get {
            return isWalk;
        }
        set {
            isWalk = value;
        }
    }

    void Start () {
        INIT();
    }

    void Update () {
        PersonWalk();
    }

    private void INIT() {
        // Walking starts off regardless of the Inspector value of isWalk.
        isWalk = false;

        personAnimator = GetComponent<Animator>();
        personCollider = GetComponent<Collider>();
    }



    public void PersonWalkAnim() {
        personAnimator.SetTrigger("Walk");
    }
    public void PersonIdleAnim() {
        personAnimator.SetTrigger("Idle");
    }

    public void PersonHide() {

        gameObject.SetActive(false);

    }

    /// <summary>
    /// Moves at speed units per second and turns toward the target by at most step radians per
    /// frame. The Walk trigger is set on every walking frame. Arriving at the target does not clear
    /// IsWalk.
    /// </summary>
    private void PersonWalk() {
        if(IsWalk) {
            PersonWalkAnim();
            step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, targetPosition.position, step);

            targetDir = targetPosition.position - transform.position;
            newDir = Vector3.RotateTowards(transform.forward, targetDir, step, 0.0f);
            Debug.DrawRay(transform.position, newDir, Color.red);
            transform.rotation = Quaternion.LookRotation(newDir);
        }
    }

    public void PersonScaling() {

    }

    public void PersonEnable() {
        gameObject.SetActive(true);
    }

}
