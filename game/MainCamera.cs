/*
 * Test controls that turn the assigned camera about its vertical axis. Each click of the Left or
 * Right button, drawn at fixed pixel positions, changes its yaw by 0.5 degrees.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour
{

    public Camera _mainCamera;

    private void Start()
    {
        Debug.Log("Start()");
    }

    private void Update()
    {
    }

    public void OnGUI()
    {
        if (GUI.Button(new Rect(0f, 400f, 100f, 100f), "Left"))
        {
            Vector3 localEulerAngles = this._mainCamera.transform.localEulerAngles;
            localEulerAngles.y -= 0.5f;
            this._mainCamera.transform.localEulerAngles = localEulerAngles;
        }
        if (GUI.Button(new Rect(540f, 400f, 100f, 100f), "Right"))
        {
            Vector3 localEulerAngles = this._mainCamera.transform.localEulerAngles;
            localEulerAngles.y += 0.5f;
            this._mainCamera.transform.localEulerAngles = localEulerAngles;
        }
    }
}
