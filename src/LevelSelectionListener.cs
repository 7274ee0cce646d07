/*
 * Drives the level-selection screen, where each instance listens to the Button on its own object
 * and acts by that object's name. On Start, every instance makes sure a CurrentLevel is saved, and
 * the button named after that level moves the highlighter onto itself and scrolls the panel. A
 * click on a numbered button saves that level as CurrentLevel only if it is unlocked, then
 * InitializeMission swaps the selection UI for the Loading prefab. Unlock progress comes from the
 * saved UnlockedLevels value that LevelManager caps at 19.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionListener : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares one reference; each instance's Start assigns it again from
    /// the same tag.
    /// </summary>
    public static Transform scrollViewPanel;
    /// <summary>
    /// Marker placed over the selected level button; it is looked up in Start, before the click
    /// listener is added.
    /// </summary>
    Transform highlighter;
    
    // Use this for initialization
    void Start ()
    {
        scrollViewPanel = GameObject.FindGameObjectWithTag("ScrollViewPanel").transform;
        highlighter = GameObject.FindGameObjectWithTag("SelectedLevel").transform;

        // A missing key reads as 0 and is saved as 1, so selectedLevel below is never 0.
        if (PlayerPrefs.GetInt("CurrentLevel", 0) == 0)
        {
            PlayerPrefs.SetInt("CurrentLevel", 1);
        }

        Constants.selectedLevel = PlayerPrefs.GetInt("CurrentLevel", 0);

        // Only the button whose name equals the saved level number moves the highlighter and
        // shifts the panel.
        if (gameObject.name == Constants.selectedLevel.ToString())
        {
            highlighter.position = gameObject.transform.position;
            if (Constants.selectedLevel > 3)
            {
                RectTransform r = scrollViewPanel.GetComponent<RectTransform>();
                // Shifts the panel left 300 units per level past 3: for saved level 5 the offset
                // is (5 - 3) * 300 = 600; levels 1 to 3 leave it where it is.
                r.position = r.position - new Vector3((Constants.selectedLevel - 3) * 300, 0, 0);
            }
        }
        GetComponent<Button>().onClick.AddListener(() => OnClick(gameObject.name));
    }
	
    // Update is called once per frame
    void Update ()
    {
	    
    }

    /// <summary>
    /// Every numbered case follows one rule: level L opens when UnlockedLevels + 2 &gt; L, that is
    /// UnlockedLevels &gt;= L - 1. Unknown names fall to default and do nothing.
    /// </summary>
    public void OnClick(string name)
    {
        switch (name)
        {
            case "1":
                // Example: with no saved UnlockedLevels (0), 0 + 2 > 1 holds, so level 1 is always
                // selectable, while level 2 needs 0 + 2 > 2 and is refused; at the cap of 19, 19 +
                // 2 > 20 opens level 20.
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 1)
                {
                    // A refused click changes nothing, not even the highlighter.
                    PlayerPrefs.SetInt("CurrentLevel", 1);
                    highlighter.position = gameObject.transform.position;
                    InitializeMission();
                }
                break;
            case "2":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 2)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 2);
                    highlighter.position = gameObject.transform.position;
                    InitializeMission();
                }
                break;
            case "3":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 3)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 3);
                    highlighter.position = gameObject.transform.position;
                    InitializeMission();
                }
                break;
            case "4":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 4)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 4);
                    highlighter.position = gameObject.transform.position;
                    InitializeMission();
                }
                break;
            case "5":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 5)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 5);
                    highlighter.position = gameObject.transform.position;
                    InitializeMission();
                }
                break;
            case "6":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 6)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 6);
                    highlighter.position = gameObject.transform.position;
                    InitializeMission();
                }
                break;
            case "7":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 7)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 7);
                    highlighter.position = gameObject.transform.position;
                    InitializeMission();
                }
                break;
            case "8":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 8)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 8);
                    highlighter.position = gameObject.transform.position;
                    InitializeMission();
                }
                break;
            case "9":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 9)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 9);
                    highlighter.position = gameObject.transform.position;
                    InitializeMission();
                }
                break;
            case "10":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 10)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 10);
                    highlighter.position = gameObject.transform.position;
                    InitializeMission();
                }
                break;
            case "11":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 11)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 11);
                    highlighter.position = gameObject.transform.position;
                    InitializeMission();
                }
                break;
            case "12":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 12)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 12);
                    highlighter.position = gameObject.transform.position;
                    InitializeMission();
                }
                break;
            case "13":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 13)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 13);
                    highlighter.position = gameObject.transform.position;
                    InitializeMission();
                }
                break;
            case "14":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 14)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 14);
                    highlighter.position = gameObject.transform.position;
                    InitializeMission();
                }
                break;
            case "15":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 15)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 15);
                    highlighter.position = gameObject.transform.position;
                    InitializeMission();
                }
                break;
            case "16":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 16)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 16);
                    highlighter.position = gameObject.transform.position;
                    InitializeMission();
                }
                break;
            case "17":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 17)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 17);
                    highlighter.position = gameObject.transform.position;
                    InitializeMission();
                }
                break;
            case "18":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 18)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 18);
                    highlighter.position = gameObject.transform.position;
                    InitializeMission();
                }
                break;
            case "19":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 19)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 19);
                    highlighter.position = gameObject.transform.position;
                    InitializeMission();
                }
                break;
            case "20":
                if (PlayerPrefs.GetInt("UnlockedLevels", 0) + 2 > 20)
                {
                    PlayerPrefs.SetInt("CurrentLevel", 20);
                    highlighter.position = gameObject.transform.position;
                    InitializeMission();
                }
                break;
            // Back returns to the main menu without touching CurrentLevel.
            case "BackButton":
                InitializeMenu();
                break;
            // Next skips the unlock check and leaves CurrentLevel as last saved, which Start has
            // already set to at least 1.
            case "NextButton":
                InitializeMission();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Tears down the selection UI and shows the Loading prefab, which loads the scene numbered in
    /// Constants.scenetoload.
    /// </summary>
    private void InitializeMission()
    {
        // Unity defers Destroy until the end of the frame, so this component still runs the
        // remaining lines.
        Destroy(GameObject.FindGameObjectWithTag("LevelSelection").gameObject);
        // Starts freeing assets that nothing references any more; Unity runs this asynchronously.
        Resources.UnloadUnusedAssets();
        // Must be set before the Loading prefab's Start runs, since its LoadLevel coroutine passes
        // this build index to LoadLevelAsync; every level loads index 1.
        Constants.scenetoload = 1;
        Instantiate(Resources.Load("Menu/Loading"));
    }

    /// <summary>
    /// Replaces the selection UI with a new MainMenu prefab instance; no PlayerPrefs change.
    /// </summary>
    private void InitializeMenu()
    {
        Destroy(GameObject.FindGameObjectWithTag("LevelSelection").gameObject);
        Instantiate(Resources.Load("Menu/MainMenu"));
    }
}
