[global::System.Serializable]
public partial class Resolution : global::UnityEngine.MonoBehaviour {
    public int screenWidth;
    public int screenHeight;
    public Resolution() {
        screenWidth = 800;
        screenHeight = 600;
    }
    public virtual void Start() {
        // Only Android is resized; other platforms keep their resolution.
        if (global::UnityEngine.Application.platform == global::UnityEngine.RuntimePlatform.Android) {
            // Integer division happens before the cast, so an odd height truncates: 601 gives 300,
            // not 300.5.
            this.camera.orthographicSize = (float)(screenHeight / 2);
            global::UnityEngine.Screen.SetResolution(screenWidth, screenHeight, true);
        }
    }
    public virtual void Main() {
    }
}
