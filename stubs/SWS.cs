// Stand-in for the SWS (Simple Waypoint System) plug-in: the waypoint mover of the helicopter. The
// scripts only switch it on, so it is a script with no members.
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour { }
}
