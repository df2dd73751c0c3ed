// Stands in for the touch joystick control of a UI controls asset: only its two axes, each with
// enable and speed, which the lion scripts set.
using UnityEngine;

public class ETCJoystick : MonoBehaviour
{
	public ETCAxis axisX = new ETCAxis();
	public ETCAxis axisY = new ETCAxis();
}

public class ETCAxis
{
	public bool enable = true;
	public float speed;
}
