/*
 * Draws minimap icons. Objects register in a static list with their own copy of an icon Image.
 * Every frame, each icon is placed at its owner's minimap-camera viewport position, mapped into
 * this RectTransform's world corners, then pulled to within 140 units of the player pointer.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MapObject
{
	public Image		icon{get;set;}
	public GameObject	owner{get;set;}
}

public class MapController : MonoBehaviour {

	public static List<MapObject> mapObjects = new List<MapObject>();
	private Transform playerPos;
	private Camera mapCamera;
	private GameObject player;
	private GameObject playerCar;
	public GameObject targetPointers;

	Vector2 uiCenter;
	RectTransform rect;
	Vector3[] corners;
	float mapRadius;

	Vector2 playerPointerPos;
	
	/// <summary>
	/// The icon is instantiated so each registered object gets its own Image, which RemoveMapObject
	/// later destroys.
	/// </summary>
	public static void RegisterMapObject(GameObject o, Image i)
	{
		Image ins = Instantiate(i) as Image;
		mapObjects.Add (new MapObject () {
			owner=o,
			icon=ins
		});
	}

	public static void RemoveMapObject(GameObject o)
	{
		List<MapObject> newObj = new List<MapObject>( );

		// Entries owned by o have their icon destroyed and are dropped, the others are kept in
		// order, and the list is then refilled in place.
		for(int i = 0; i < mapObjects.Count; i++)
		{
			if(mapObjects[i].owner == o)
			{
				if( mapObjects[i].icon != null )
				{
					Destroy(mapObjects[i].icon.gameObject); 
				}
			}
			else
			{
				newObj.Add(mapObjects[i]);
			}
		}

		mapObjects.RemoveRange (0, mapObjects.Count);
		mapObjects.AddRange (newObj);
	}

	void Awake()
	{
		// The list is static, so it would otherwise keep entries from an earlier instance.
		mapObjects = new List<MapObject>();
	}

	void Start ()
	{
		Constants.totalEnemies=GameObject.FindGameObjectsWithTag("Enemy").Length;
		rect= GetComponent<RectTransform>();
		corners = new Vector3[4];
		rect.GetWorldCorners(corners);
		uiCenter = new Vector2(corners[0].x + rect.rect.width/2, corners[0].y + rect.rect.height/2);
		mapRadius = rect.rect.width/2;
		
		player = GameObject.FindGameObjectWithTag("Player");
		playerCar = GameObject.FindGameObjectWithTag("PlayerCar");
		mapCamera = GameObject.FindGameObjectWithTag("MiniMap").gameObject.GetComponent<Camera>();

		targetPointers.SetActive(true);
		playerPointerPos = new Vector2(targetPointers.GetComponent<RectTransform>().position.x,targetPointers.GetComponent<RectTransform>().position.y);

	}
	
	// Update is called once per frame
	void Update ()
	{
		DrawMapIcons();
	}

	void DrawMapIcons()
	{
		if(Constants.isPlayermode)
		{
			playerPos = player.transform;
		}
		else
		{
			playerPos = playerCar.transform;
		}
		foreach (MapObject mo in mapObjects) 
		{
			Vector2 objDir = mapCamera.WorldToViewportPoint( mo.owner.transform.position );
			mo.icon.transform.SetParent (this.transform);

			// Viewport coordinates run from 0 to 1. For example, x 0.5 on a map 200 wide whose
			// left corner is at 50 gives 150, which is then clamped between the map's left and
			// right edges.
			objDir.x = Mathf.Clamp( (objDir.x * rect.rect.width) + corners[0].x, corners[0].x, corners[2].x);
			objDir.y = Mathf.Clamp( (objDir.y * rect.rect.height) + corners[0].y, corners[0].y, corners[1].y);
			
			float dist = Vector2.Distance(objDir, playerPointerPos);
			
			// An icon farther than 140 units from the player pointer is moved along the same
			// direction to exactly 140 away, which pins it to the rim.
			if(dist > 140)
			{
				objDir = (((objDir-playerPointerPos).normalized) *140) +playerPointerPos ;
			}

			mo.icon.transform.position = objDir;
		
		}

	}
}
