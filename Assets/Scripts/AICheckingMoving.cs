using UnityEngine;

public class AICheckingMoving : MonoBehaviour {

    public float moveSpeed;
    GameObject[] points,points2;
    Vector3 targetPosition;
    CharacterController cc;
    public float gravity = 20;
    int p,a,p2;
    bool c,c2;
    Animator animator;
    public GameObject myClone;
    ArmyPersonsOnTruck armyPersonOnTruck;

	// Use this for initialization
	void Start () {
        cc = GetComponent<CharacterController>();
        points = GameObject.FindGameObjectsWithTag("p");
        points2 = GameObject.FindGameObjectsWithTag("p2");
        // Random.Range with ints excludes the upper bound, so each index falls inside its array.
        p = Random.Range(0, points.Length);
        p2 = Random.Range(0, points2.Length);
        c = false;
        c2 = true;
        animator = GetComponent<Animator>();
        a = 0;
        armyPersonOnTruck =  GameObject.FindGameObjectWithTag("Army Manager").GetComponent<ArmyPersonsOnTruck>();
	}
	
	// Update is called once per frame
	void Update () {
        animator.SetBool("walk", true);
        // With c false and c2 true the agent first heads to points[p]; after it arrives both flags
        // flip and it heads to points2[p2].
        if (!c) {
            
            targetPosition = points[p].transform.position - transform.position;
        }
        if (!c2) {
            targetPosition = points2[p2].transform.position - transform.position;
        }
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(targetPosition), Time.deltaTime * moveSpeed);
        // Squared distance, taken before normalizing, so the 0.5 check below means within about
        // 0.71 units.
        var d = targetPosition.sqrMagnitude;

        targetPosition = targetPosition.normalized * moveSpeed;

        // Gravity is subtracted after normalizing, so it adds downward speed on top of moveSpeed.
        targetPosition.y -= gravity * Time.deltaTime;
        cc.Move(targetPosition * Time.deltaTime);
        if (d < 0.5f) {
            c = true;
            c2 = false;
            // a rises once per frame spent in range, so arriving gives 1 and two more such frames
            // push it to 3.
            a += 1;
        }
        if (a > 2)
        {
            myClone.SetActive(true);
            armyPersonOnTruck.howManyManCounter += 1;
            Destroy(this.gameObject);
        }
	}


}
