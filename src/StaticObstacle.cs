/*
 * Declares no members of its own, so all its behaviour comes from Obstacle.
 */
using UnityEngine;

public class StaticObstacle : Obstacle
{
}
