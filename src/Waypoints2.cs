/*
 * Marks a robot2 waypoint; RobotMovement reads nextPoint as that robot's next target.
 */
using UnityEngine;

public class Waypoints2 : MonoBehaviour
{

    public Transform nextPoint;
}
