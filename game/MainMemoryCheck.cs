/// <summary>
/// On enable, shows the device's system memory in MB on the attached label.
/// </summary>
[System.Serializable]
public class MainMemoryCheck : UnityEngine.MonoBehaviour {
	public void OnEnable() {
		(GetComponent(typeof(UILabel)) as UILabel).text = "Main Memmory :" + UnityEngine.SystemInfo.systemMemorySize + "MB";
	}
}
