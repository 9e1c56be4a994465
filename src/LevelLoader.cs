/*
 * Shows a loading screen and loads a scene by build index in the background, moving a slider each
 * frame until done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour
{
    public GameObject loadingScreen;
    public Slider slider;
    public void LoadLevel(int sceneIndex){
        StartCoroutine(LoadAsyncronously(sceneIndex));
    }

    IEnumerator LoadAsyncronously(int sceneIndex){ //загрузка следоющей сцены с прогрессом
        loadingScreen.SetActive(true);
        AsyncOperation operation =  SceneManager.LoadSceneAsync(sceneIndex);

        while(!operation.isDone){
            // Load progress stops at 0.9 until activation, so dividing maps it to 0–1; e.g. 0.45
            // shows as 0.5.
            float progress = Mathf.Clamp01(operation.progress /.9f);
            slider.value = progress;
            yield return null;
        }
    }
}
