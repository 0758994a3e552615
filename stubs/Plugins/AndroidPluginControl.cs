// Stand-in for the Android plug-in AndroidPluginControl: getPackageName answers, as the plug-in
// does, by sending the package name to the named method of the named object. The package name is
// the setting ANDROID_PACKAGE_NAME; when it is not set there is no answer.
using System;
using UnityEngine;

public static class AndroidPluginControl
{
	public static void getPackageName(string objectName, string methodName)
	{
		string packageName = Environment.GetEnvironmentVariable("ANDROID_PACKAGE_NAME");
		if (string.IsNullOrEmpty(packageName)) return;
		GameObject receiver = GameObject.Find(objectName);
		if (receiver != null) receiver.SendMessage(methodName, packageName, SendMessageOptions.DontRequireReceiver);
	}
}
