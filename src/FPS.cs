/*
 * Every updateTime seconds, takes a frame-rate sample and publishes the running mean in fps
 * through a static Instance; OnGUI draws it when showFps is set.
 */
using UnityEngine;

public class FPS : MonoBehaviour {
    public static FPS Instance;
    private float time;
    private float count;
    private int frame;
    public float fps;
    public bool showFps;
    private float updateTime = 0.5f;

    private void Awake()
    {
        
        Instance = this;
    }

    private void Start() {
            Application.targetFrameRate = 60;
            time = updateTime;
        }

    private void Update() {
        Controller();
    }

    private void Controller() {
        time -= Time.deltaTime;
        if (time <= 0) {
            time = updateTime;
            // Each sample is an instantaneous rate: with timeScale 1, a 0.02 s frame adds 50, and
            // fps is the mean of the samples taken so far.
            count += Time.timeScale / Time.deltaTime;
            frame++;
            fps = count / frame;
        }

        // After 61 samples the sums reset, and fps keeps its last value until the next sample.
        if (frame > 60) {
            count = 0;
            frame = 0;
        }
    }

    private void OnGUI()
    {
        if (showFps)
        {
            GUIStyle style = new GUIStyle();
            style.fontSize = 30;
            style.normal.textColor = Color.white;
            GUI.Label(new Rect(300, 50, 300, 200), "FPS     " + fps.ToString(), style);
        }
        
    }
}
