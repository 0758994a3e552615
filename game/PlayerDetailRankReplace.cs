/*
 * Does nothing when attached: its constructor, Start, Update and Main are all empty.
 */
using UnityEngine;

[System.Serializable]
public class PlayerDetailRankReplace : MonoBehaviour
{
    public PlayerDetailRankReplace()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    // Use this for initialization
    public virtual void Main()
    {
    }
}
