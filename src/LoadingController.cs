/*
 * On Start, loads the scene at build index 2 asynchronously, and the coroutine yields each frame
 * until the load finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingController : MonoBehaviour
{

    public Image ContentLoading;

    private void Start() {
        StartCoroutine(LoadScene());
    }

    IEnumerator LoadScene()
    {

        // The index follows the Build Settings order, so reordering scenes changes which scene
        // loads.
        AsyncOperation async = SceneManager.LoadSceneAsync(2);

        while(!async.isDone)
        {
            yield return null;
        }
    }
}
