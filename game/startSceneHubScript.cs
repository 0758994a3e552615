/*
 * Survives scene loads and copies a static flag, shared by every instance, into an instance field
 * each frame.
 */
using System;
using UnityEngine;

[Serializable]
public class startSceneHubScript : MonoBehaviour
{
    [NonSerialized] public static bool directInherit;
    public bool debugBool;

    public void Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(this);
    }

    public void Start()
    {
    }

    public void Update()
    {
        // The static flag is not serialized, so this public field is the copy that appears in the
        // Inspector.
        debugBool = directInherit;
    }

    public void Main()
    {
    }
}
