// Stand-in for Unity's Standard Assets CrossPlatformInput: the on-screen button handler that presses
// and lifts a virtual button.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
	public class ButtonHandler : MonoBehaviour
	{
		public bool pressed { get; private set; }

		public void SetDownState() { pressed = true; }
		public void SetUpState() { pressed = false; }
	}
}
