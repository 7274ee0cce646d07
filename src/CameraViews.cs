using UnityEngine;

/// <summary>
/// On the MainCamera-tagged object: each ChangeCamera message from the HUD moves the camera to the
/// next of the view points the scene gives it, wrapping round to the first.
/// </summary>
public class CameraViews : MonoBehaviour
{
	public Transform[] viewPoints;
	int currentView;

	void ChangeCamera()
	{
		currentView = (currentView + 1) % viewPoints.Length;
		transform.position = viewPoints[currentView].position;
		transform.eulerAngles = viewPoints[currentView].eulerAngles;
	}
}
