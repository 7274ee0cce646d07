/*
 * Wires a quit-dialog button: Quit exits the application and Cancel destroys the whole root object
 * that holds the button.
 */
using UnityEngine;


public class QuitButtonListener : MonoBehaviour
{
	
	void Start ()
	{
		GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => {
			OnClick(gameObject.name);
		});
	}
	
	void Update ()
	{
		
	}
	
	void OnClick(string name)
	{
		switch(name)
		{
		case "Quit":
			Application.Quit();
			break;
		case "Cancel":
			Destroy(transform.root.gameObject);
			break;
		default:
			break;
		}
	}
	
}
