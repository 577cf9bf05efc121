/*
 * Plays a short scripted scene. WalkToTarget places this object at the first point and walks it to
 * the second in two seconds. OnWalkOver and OnWalkOver2 then sink and hide the passenger, hide the
 * sibling ParkArea and post BusPeopleGoInOver for other listeners.
 */
using DG.Tweening;
using UnityEngine;

public class DancePeople : MonoBehaviour
{
    public string[] danceArray;
    public Transform[] walkPoints;

    public int nowPoint = 0;
    public bool walkToTarget;

    public Animator police;
    public Animator people;


    void Start()
    {

        PlayDance();
    }

    void PlayDance()
    {

    }

    public void WalkToTarget(Transform[] points)
    {
        walkPoints = points;
        walkToTarget = true;
        transform.position = walkPoints[0].position;
        people.transform.localEulerAngles = Vector3.zero;
        police.transform.localEulerAngles = Vector3.zero;
        police.Play("IdleWalk");
        people.Play("WalkSad");
        // Faces along the first leg. points needs at least two entries, or indexing points[1]
        // throws.
        transform.forward = (points[1].position - points[0].position).normalized;
        transform.DOMove(points[1].position, 2, false).SetEase(Ease.Linear).OnComplete(OnWalkOver);
    }

    void OnWalkOver()
    {
        MasterAudio.PlaySound("Door");
        police.CrossFade("IdleStand", 0.5f);
        people.transform.DOMoveY(-1, 2, false).SetEase(Ease.Linear).SetRelative();
        // OnWalkOver2 hides the passenger after 0.5 seconds, while its 2-second sink tween is
        // still running.
        Invoke("OnWalkOver2", 0.5f);
    }

    void OnWalkOver2()
    {
        people.gameObject.SetActive(false);
        transform.parent.FindChild("ParkArea").gameObject.SetActive(false);

        NotificationCenter.DefaultCenter.PostNotification(this, "BusPeopleGoInOver");
    }

    void SetSpeed()
    {
        GetComponent<Animator>().speed = 1;
    }


    // Update is called once per frame
    void Update()
    {

    }
}
