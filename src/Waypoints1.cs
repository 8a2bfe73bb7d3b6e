/*
 * Marks a robot1 waypoint; RobotMovement reads nextPoint as that robot's next target.
 */
using UnityEngine;

public class Waypoints1 : MonoBehaviour
{

    public Transform nextPoint;
}
