/*
 * Marks a robot3 waypoint; RobotMovement reads nextPoint as that robot's next target.
 */
using UnityEngine;

public class Waypoints3 : MonoBehaviour
{

    public Transform nextPoint;
}
