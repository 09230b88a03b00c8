/*
 * On Android, sizes the orthographic camera to half the configured height, so one world unit spans
 * one pixel vertically, then switches the screen to the configured size in fullscreen.
 */
using UnityEngine;

[System.Serializable]
public class Resolution : MonoBehaviour {
    public int screenWidth;
    public int screenHeight;
    /// <summary>
    /// Starting size is 800 by 600.
    /// </summary>
    public Resolution() {
        screenWidth = 800;
        screenHeight = 600;
    }
    public virtual void Start() {
        if (Application.platform == RuntimePlatform.Android) {
            // Integer division, so an odd height truncates: 601 gives 300, not 300.5.
            camera.orthographicSize = screenHeight / 2;
            Screen.SetResolution(screenWidth, screenHeight, true);
        }
    }
    public virtual void Main() {
    }
}
