/*
 * Cooldown gauge on a cross-platform button: Press forwards a down state only while the fill is
 * empty, then refills it. Update drains 0.1 per second, so the fill takes 10 seconds to empty
 * again.
 */
using UnityEngine;

public class ComboButton : MonoBehaviour {
	
	public UnityEngine.UI.Image comboRefill;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(comboRefill.fillAmount != 0)
		comboRefill.fillAmount = comboRefill.fillAmount - (Time.deltaTime / 10);
		
	}
	
	
	public void Press()
	{
		if(comboRefill.fillAmount == 0)
		{
			Debug.Log("press");
			
			GetComponent<UnityStandardAssets.CrossPlatformInput.ButtonHandler>().SetDownState();
			comboRefill.fillAmount = 1;	
			
		}
		
		
	}
	
	public void Release()
	{
		
		GetComponent<UnityStandardAssets.CrossPlatformInput.ButtonHandler>().SetUpState();
		
		
	}
	
	
	
	
	
	
	
	
	
}
