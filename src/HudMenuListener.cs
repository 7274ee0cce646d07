/*
 * Handles HUD button clicks by the clicked object's name: pause sets the Constants pause flag,
 * freezes time and spawns the pause menu, while the other buttons send a message to the object
 * tagged MainCamera or GameManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class HudMenuListener : MonoBehaviour 
{
	Camera FrontCamera;
	Camera MainCamera;
    Transform com;
	// Use this for initialization
	void Start ()
    {
		// The name is read when the click happens, not when Start runs.
		GetComponent<Button>().onClick.AddListener(() => OnClick(gameObject.name));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void OnClick (string name)
    {
		switch (name)
        {
			case "PauseButton":
                // Pausing is refused while already paused, after game over or after level
                // completion, so a second pause menu is not spawned.
                if (!Constants.isGamePause && !Constants.isGameOver && !Constants.isLevelComplete)
                {
                    Debug.Log("pause");
                    PauseGame();
                }
				break;

            case "CameraButton":
                GameObject.FindGameObjectWithTag("MainCamera").gameObject.SendMessage("ChangeCamera");
                break;

            case "EnterCarDoor":
                GameObject.FindGameObjectWithTag("GameManager").gameObject.SendMessage("ActivateCar");
                break;

            case "ExitCarDoor":
                GameObject.FindGameObjectWithTag("GameManager").gameObject.SendMessage("ActivatePlayer");
                break;

            default:
				break;
		}
	}

    private void PauseGame ()
    {
        Constants.isGamePause = true;
        Time.timeScale = 0.0f;
        Instantiate(Resources.Load("Menu/PauseMenu"));
    }
}
