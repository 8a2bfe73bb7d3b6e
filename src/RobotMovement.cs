/*
 * Drives up to five robots toward waypoint targets, picking each robot's target field by its
 * GameObject name (robot0 to robot4). Every frame a robot turns to its current target and steps
 * forward. Touching a Waypoint-tagged trigger swaps the target for that waypoint's nextPoint, and
 * touching a Caja-tagged object destroys it. Only robot4 adds to the shared static counter, and
 * once that counter passes 7, any robot's Update loads the End scene.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class RobotMovement : MonoBehaviour
{
    /// <summary>
    /// Units per second for one forward step; Update applies two steps a frame, so at 12 and 60 fps
    /// a robot moves 0.2 + 0.2 = 0.4 units per frame.
    /// </summary>
    public float speed = 12f;
    public Transform target0;
    public Transform target1;
    public Transform target2;
    public Transform target3;
    public Transform target4;

    /// <summary>
    /// Static, so it is shared by all robots and survives scene loads; SimulatorManager resets it
    /// when a run starts.
    /// </summary>
    public static int waypointsCompleted;

    // Start is called before the first frame update
    void Start()
    {
        // All five targets must be assigned, since each is dereferenced here; only the last call,
        // toward target4, sets the starting rotation.
        transform.LookAt(target0.position);
        transform.LookAt(target1.position);
        transform.LookAt(target2.position);
        transform.LookAt(target3.position);
        transform.LookAt(target4.position);
    }

    // Update is called once per frame
    void Update()
    {

        if(gameObject.name == "robot0"){
            transform.LookAt(target0.position);
            transform.Translate(new Vector3(0, 0, speed*Time.deltaTime));
        }

        if(gameObject.name == "robot1"){
            transform.LookAt(target1.position);
            transform.Translate(new Vector3(0, 0, speed*Time.deltaTime));
        }

        if(gameObject.name == "robot2"){
            transform.LookAt(target2.position);
            transform.Translate(new Vector3(0, 0, speed*Time.deltaTime));
        }

        if(gameObject.name == "robot3"){
            transform.LookAt(target3.position);
            transform.Translate(new Vector3(0, 0, speed*Time.deltaTime));
        }

        if(gameObject.name == "robot4"){
            transform.LookAt(target4.position);
            transform.Translate(new Vector3(0, 0, speed*Time.deltaTime));
        }


        // Second forward step for the same robot, with no new turn; it doubles the distance
        // covered per frame.
        if(gameObject.name == "robot0"){
            transform.Translate(new Vector3(0, 0, speed*Time.deltaTime));
        }

        if(gameObject.name == "robot1"){
            transform.Translate(new Vector3(0, 0, speed*Time.deltaTime));
        }

        if(gameObject.name == "robot2"){
            transform.Translate(new Vector3(0, 0, speed*Time.deltaTime));
        }

        if(gameObject.name == "robot3"){
            transform.Translate(new Vector3(0, 0, speed*Time.deltaTime));
        }

        if(gameObject.name == "robot4"){
            transform.Translate(new Vector3(0, 0, speed*Time.deltaTime));
        }


        // Greater than 7 means robot4 has entered its eighth waypoint trigger.
        if(waypointsCompleted > 7){
            FinJuego();
        }

    }

    void FinJuego(){
        SceneManager.LoadScene("End");
    }


    void OnTriggerEnter(Collider other) 
    {
        // The waypoint must carry the component that matches the robot's number, here Waypoints4,
        // and its nextPoint becomes the new target.
        if(other.tag == "Waypoint" && gameObject.name == "robot4"){
            target4 = other.gameObject.GetComponent<Waypoints4>().nextPoint;

            transform.LookAt(target4.position);
            waypointsCompleted++;
        }

        if(other.tag == "Waypoint" && gameObject.name == "robot0"){
            target0 = other.gameObject.GetComponent<Waypoints0>().nextPoint;
            transform.LookAt(target0.position);
        }

        if(other.tag == "Waypoint" && gameObject.name == "robot2"){
            target2 = other.gameObject.GetComponent<Waypoints2>().nextPoint;
            transform.LookAt(target2.position);
        }

        if(other.tag == "Waypoint" && gameObject.name == "robot3"){
            target3 = other.gameObject.GetComponent<Waypoints3>().nextPoint;
            transform.LookAt(target3.position);
        }

        if(other.tag == "Waypoint" && gameObject.name == "robot1"){
            target1 = other.gameObject.GetComponent<Waypoints1>().nextPoint;
            transform.LookAt(target1.position);
        }

        if (other.tag == "Caja") {
            Destroy(other.gameObject);
        }
    }
}
