/*
 * Handles clicks on main-menu buttons, and each instance acts on its own GameObject name. Start
 * registers the click listener. On the sound button, Start also builds two sprite states from the
 * button's current sprites. The PlayerPrefs key SoundStatus, where 1 means audio is paused, is
 * read at start to restore the button's look and is flipped on each click.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuListener : MonoBehaviour
{
	
	Sprite soundOffSprite;
	Sprite soundOnSprite;
	SpriteState offState;
	SpriteState onState;
	
	void Start () {
		
		if(gameObject.name == "SoundButton")
		{
			offState = new SpriteState();
			onState = new SpriteState();
			// The pressed sprite set on the button becomes the sound-off look and the resting
			// sprite the sound-on look, so both must be read before any state is swapped.
			soundOffSprite=gameObject.GetComponent<Button>().spriteState.pressedSprite;
			soundOnSprite=gameObject.GetComponent<Button>().image.sprite;
			offState.highlightedSprite=soundOffSprite;
			offState.pressedSprite=soundOffSprite;
			onState.highlightedSprite=soundOnSprite;
			onState.pressedSprite=soundOnSprite;
			
			if(PlayerPrefs.GetInt("SoundStatus",0)==1 && gameObject.name.Contains("SoundButton"))
			{
				CheckForSound();
			}
		}
		// Each button passes its own name, so OnClick's switch picks the action.
		GetComponent<Button>().onClick.AddListener(() => {
			OnClick(gameObject.name);
		});
	}
	
	void Update () {
		
	}
	
	public void OnClick(string name)
	{
		switch(name)
		{
		case "PlayButton":
			Destroy(GameObject.FindGameObjectWithTag("MainMenu").gameObject);
			if(GameObject.FindGameObjectWithTag("QuitMenu")!=null)
			{
				Destroy(GameObject.FindGameObjectWithTag("QuitMenu").gameObject);
			}	
			Instantiate(Resources.Load("Menu/LevelSelection"));
			break;
		case "RateUsButton":
			Application.OpenURL("market://details?id=com.example.schoolsim");
			break;
		case "MoreAppsButton":
			Application.OpenURL("market://search?q=pub:Example+Studio");
			break;
		case "SoundButton":
			ChangeSoundStatus();
			break;
		default:
			break;
		}
	}
	
	void CheckForSound()
	{
		AudioListener.pause=true;
		gameObject.GetComponent<Button>().image.sprite=soundOffSprite;
		gameObject.GetComponent<Button>().spriteState=offState;
	}
	
	void ChangeSoundStatus()
	{
		if(PlayerPrefs.GetInt("SoundStatus",0)==1)
		{
			AudioListener.pause=false;
			gameObject.GetComponent<Button>().image.sprite=soundOnSprite;
			gameObject.GetComponent<Button>().spriteState=onState;
			PlayerPrefs.SetInt("SoundStatus",0);
		}
		else if(PlayerPrefs.GetInt("SoundStatus",0)==0)
		{
			AudioListener.pause=true;
			gameObject.GetComponent<Button>().image.sprite=soundOffSprite;
			gameObject.GetComponent<Button>().spriteState=offState;
			PlayerPrefs.SetInt("SoundStatus",1);
		}
		
	}
	
}
