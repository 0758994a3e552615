/*
 * Carries a player_id string on a GameObject. It starts empty rather than null, so a read before
 * assignment gets an empty string.
 */
using UnityEngine; // Added by script
using System;

// プレイヤー図鑑表示player_id引き渡しスクリプト
[Serializable]
public class playerBookPlayerID : MonoBehaviour
{
    public string player_id;

    public playerBookPlayerID()
    {
        this.player_id = string.Empty;
    }

    public virtual void Main()
    {
    }
}
