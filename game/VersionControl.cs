/*
 * Init adds a single GameObject carrying this component, guarded by a static flag; Start builds a
 * label such as "1.0(1301010000)" and OnGUI draws it near the bottom-right.
 */
using UnityEngine;

public class VersionControl : MonoBehaviour {
	string version;
	static bool isInit = false;

	public static void Init()
	{
		if(isInit == false) {
			var obj = new GameObject("Version");
			obj.AddComponent<VersionControl>();
			isInit = true;
		}
	}
	// Use this for initialization
	void Start () {
		version = BuildInfoBinding.GetBundleVersion();
		version = version + "(" + BuildInfoBinding.GetBuildVersion() + ")";
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnGUI()
	{
		GUI.Label(new Rect(Screen.width*0.8f,Screen.height*0.95f,Screen.width*0.5f,Screen.height*0.5f), version);
	}
}
