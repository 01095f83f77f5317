using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public class Lauch : MonoBehaviour
{
    Image load;
    // Start is called before the first frame update
    void Start()
    {
        var operation = SceneManager.LoadSceneAsync("UI");
        // Holding activation keeps the loaded menu hidden until the fade ends; without it the
        // scene would switch as soon as loading finished.
        operation.allowSceneActivation = false; //设置跳转场景为false  
        load = this.GetComponent<Image>();
        Color imagecolor = load.color;
        DOTween.To(() => imagecolor.a, x => imagecolor.a = x, 0f, 1).OnUpdate(() =>
        {
            // The tween changes only the local copy, so the colour is written back each frame.
            load.color = imagecolor;
        }).OnComplete(() =>
        {
            operation.allowSceneActivation = true;
        });
    
          
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
