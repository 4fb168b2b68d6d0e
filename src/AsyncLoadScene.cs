/*
 * Loads the "main" scene in the background while a slider tweens to full over one second, and
 * activates the scene only when the tween completes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
public class AsyncLoadScene : MonoBehaviour
{
    public Slider progressValue;
    void Start()
    {
        LoadScene();
    }
    private void LoadScene() { 
        AsyncOperation operation = SceneManager.LoadSceneAsync("main");
        // Holding activation keeps the new scene from replacing this one before the slider
        // finishes.
        operation.allowSceneActivation = false;
        progressValue.DOValue(1, 1).OnComplete(delegate
        {
            operation.allowSceneActivation = true;
        });
    }
}
