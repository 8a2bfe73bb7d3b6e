/*
 * Marks a robot0 waypoint; RobotMovement reads nextPoint as that robot's next target.
 */
using UnityEngine;

public class Waypoints0 : MonoBehaviour
{

    public Transform nextPoint;
}
