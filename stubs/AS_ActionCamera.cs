// Stands in for the shooter kit's action-camera component: only enabled is used.
using UnityEngine;

public class AS_ActionCamera : MonoBehaviour
{
}
