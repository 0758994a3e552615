/*
 * Writes each message passed to showAlert straight to the Unity log.
 */
using UnityEngine;

/// <summary>
/// デバッグ用の表示。showErrorLogが有効なときに渡された内容をログに出す。
/// </summary>
public static class debugController
{
	public static void showAlert(object message)
	{
		Debug.Log(message);
	}
}
