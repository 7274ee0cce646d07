/*
 * Starts an asynchronous load of the scene at build index Constants.scenetoload and, each frame,
 * spins an icon, fills a bar with the load progress and shows it as a rounded percentage, so
 * progress 0.456 reads 46%.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    public Transform loadingIconCircle;
    public Image loadingBar;
    public Text loadingProgress;

    private AsyncOperation async;

    // Use this for initialization
    void Start ()
    {
        StartCoroutine("LoadLevel");
    }
	
	// Update is called once per frame
	void Update ()
    {
        loadingIconCircle.Rotate(0, 0, -1);
        loadingBar.fillAmount = async.progress;
        loadingProgress.text = string.Format("{0:N0}%", async.progress * 100);
    }

    IEnumerator LoadLevel()
    {
        async = Application.LoadLevelAsync(Constants.scenetoload);
        yield return async;
    }
}
