// Stand-in for the Android plug-in plugin.androiddevice.AndroidDevicePlugin (the user data kept in
// the device's private storage), and for the engine's Java bridge through which the project
// reaches it (UnityEngine.AndroidJavaClass, AndroidJavaObject: only what GetUserData calls).
// The storage is the folder that the setting ANDROID_USER_DATA_DIR names; when it is not set the
// storage is empty and keeps nothing. Answers go, as the plug-in sends them, to the named method
// of the named object.
using System;
using System.IO;

namespace UnityEngine
{
	public class AndroidJavaObject { }

	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaClass(string className) { this.className = className; }

		/// <summary>No Java field has a value here (UnityPlayer.currentActivity gives null).</summary>
		public T GetStatic<T>(string fieldName) { return default(T); }

		public void CallStatic(string methodName, params object[] args)
		{
			if (className != "plugin.androiddevice.AndroidDevicePlugin") throw new NotSupportedException("no Java class " + className);
			Stubs.AndroidDevicePlugin.CallStatic(methodName, args);
		}
	}
}

namespace Stubs
{
	static class AndroidDevicePlugin
	{
		// args: activity, then the plug-in method's own arguments.
		internal static void CallStatic(string methodName, object[] args)
		{
			switch (methodName)
			{
				case "checkAndGetUserData":	// objname, funcname, path, fileName
					string file = FilePath((string)args[3], (string)args[4]);
					Answer((string)args[1], (string)args[2], file != null && File.Exists(file) ? File.ReadAllText(file) : "");
					break;
				case "checkExistsUserData":	// objname, funcname, path, fileName
					file = FilePath((string)args[3], (string)args[4]);
					Answer((string)args[1], (string)args[2], file != null && File.Exists(file) ? "true" : "false");
					break;
				case "saveUesrData":	// path, fileName, data
					file = FilePath((string)args[1], (string)args[2]);
					if (file == null) return;
					Directory.CreateDirectory(Path.GetDirectoryName(file));
					File.WriteAllText(file, (string)args[3]);
					break;
				default: throw new NotSupportedException("no Java method AndroidDevicePlugin." + methodName);
			}
		}

		static string FilePath(string path, string fileName)
		{
			string dir = Environment.GetEnvironmentVariable("ANDROID_USER_DATA_DIR");
			return string.IsNullOrEmpty(dir) ? null : Path.Combine(dir, (path + fileName).TrimStart('/'));
		}

		static void Answer(string objectName, string methodName, string value)
		{
			UnityEngine.GameObject receiver = UnityEngine.GameObject.Find(objectName);
			if (receiver != null) receiver.SendMessage(methodName, value, UnityEngine.SendMessageOptions.DontRequireReceiver);
		}
	}
}
