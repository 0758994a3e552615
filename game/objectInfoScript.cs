/*
 * Carries one public integer and one public string on a GameObject and has no behaviour of its
 * own.
 */
using UnityEngine; // Added by script
using System;

[Serializable]
public class objectInfoScript : MonoBehaviour
{
    public int intNum;
    public string stringText;

    public objectInfoScript()
    {
    }

    public virtual void Main()
    {
    }
}
