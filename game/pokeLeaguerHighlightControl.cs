/*
 * A MonoBehaviour whose Start, Update and Main are all empty, so it has no behaviour of its own.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class pokeLeaguerHighlightControl : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
