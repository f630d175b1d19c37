/*
 * Spins this object about its local vertical axis and draws two test buttons that jump to the
 * result scene, with a fixed score of 123, or to the top scene.
 */
using System;
using UnityEngine;

public class CubeAniamtion : MonoBehaviour
{
 
    private void Start()
    {
    }
 
    private void Update()
    {
        Vector3 localEulerAngles = this.transform.localEulerAngles;
        // The step is per frame, not per second: at 60 frames a second the object turns 18 degrees
        // a second.
        localEulerAngles.y = localEulerAngles.y + 0.3f;
        this.transform.localEulerAngles = localEulerAngles;
    }

    private void OnGUI()
    {
        if (GUI.Button(new Rect(20f, 200f, 100f, 100f), "end game"))
        {
            kSceneManager sceneManager = (kSceneManager)UnityEngine.Object.FindObjectOfType(typeof(kSceneManager));
            sceneManager.ChangeResultScene(123);
        }
        if (GUI.Button(new Rect(150f, 200f, 100f, 100f), "top game"))
        {
            kSceneManager sceneManager = (kSceneManager)UnityEngine.Object.FindObjectOfType(typeof(kSceneManager));
            sceneManager.ChangeTopScene();
        }
    }
 
 
}
