/*
 * Supplies a fixed build number and bundle version string, returned unchanged whether running in
 * the editor or not.
 */
using UnityEngine;


public class BuildInfoBinding  {

	static int version = 1301010000;
	static string bundle = "1.0";

	public static int GetBuildVersion(){

		if(Application.isEditor){
			return version;
		}

		return version;		
	}

	public static string GetBundleVersion(){

		if(Application.isEditor){
			return bundle;
		}

		return bundle;
	}
}
