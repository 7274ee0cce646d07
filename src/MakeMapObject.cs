/*
 * Registers its GameObject on the minimap with an enemy pointer icon at start, and on destruction
 * removes it and refreshes the game manager's enemy count.
 */
using UnityEngine;
using UnityEngine.UI;

public class MakeMapObject : MonoBehaviour {

	Image pointer;

	void Start ()
	{
		pointer = Resources.Load ("Map/EnemyPointer", typeof(Image)) as Image;
		MapController.RegisterMapObject(gameObject, pointer);
	}

	void Update ()
	{
		
	}

	void OnDestroy()
	{
		MapController.RemoveMapObject(gameObject);
		GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().UpdateEnemies();
	}
}
