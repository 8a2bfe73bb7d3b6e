/*
 * Marks a robot4 waypoint; RobotMovement reads nextPoint as that robot's next target.
 */
using UnityEngine;

public class Waypoints4 : MonoBehaviour
{

    public Transform nextPoint;
}
