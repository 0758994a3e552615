/*
 * Bridges to an Android Java plugin through Unity's JNI wrappers. Each static method looks up the
 * current Activity from UnityPlayer and passes it, with the given arguments, to one static method
 * of the plugin class. Nothing is returned to C#, so any result has to come back by another route.
 */
using UnityEngine;

public class GetUserData : MonoBehaviour {
	public static void getAndroidUserData(string funcname,string objname,string path,string fileName){
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");	
		AndroidJavaClass jc = new AndroidJavaClass("plugin.androiddevice.AndroidDevicePlugin");		
		// The plugin receives objname before funcname, which is the reverse of this method's
		// parameter order.
		jc.CallStatic("checkAndGetUserData",activity,objname,funcname,path,fileName);		
	}
	
	public static void saveAndroidUserData(string path,string fileName,string data){
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");	
		AndroidJavaClass jc = new AndroidJavaClass("plugin.androiddevice.AndroidDevicePlugin");		
		jc.CallStatic("saveUesrData",activity,path,fileName,data);		
	}
	
	public static void checkAndroidExistsUserData(string funcname,string objname,string path,string fileName){
		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");	
		AndroidJavaClass jc = new AndroidJavaClass("plugin.androiddevice.AndroidDevicePlugin");		
		jc.CallStatic("checkExistsUserData",activity,objname,funcname,path,fileName);		
	}
}
