/*
 * Shows a loading panel, loads the scene at build index 1 asynchronously and fills LoadingBar from
 * the load progress each frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelLoader : MonoBehaviour {
    public GameObject LoadingScene;
    public Image LoadingBar;

    public void LoadLevel()
    {
    	StartCoroutine(LevelCoroutine());
    }

    IEnumerator LevelCoroutine()
    {
        LoadingScene.SetActive(true);
        AsyncOperation async = Application.LoadLevelAsync(1);
        
        while (!async.isDone)
        {
            // Progress stops at 0.9 until scene activation, so dividing by 0.9 maps that to a full
            // bar; for example, 0.45 gives 0.5.
            LoadingBar.fillAmount = async.progress/ 0.9f;
            yield return null;
        }
    }
}
