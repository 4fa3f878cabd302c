/*
 * A MonoBehaviour with no members: its objects gain only the component type itself.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{
}
