/*
 * Writes four player names into two parallel sets of UILabels; playerList and the mark arrays are
 * not used by the methods shown here.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class graph4Control : MonoBehaviour
{
    public String[] playerList = new String[4];
    public GameObject[] playerName1 = new GameObject[4];
    public GameObject[] playerName2 = new GameObject[4];
    public GameObject[] upperMark = new GameObject[6];
    public GameObject[] lowerMark = new GameObject[6];

    public virtual void setPlayerName(String[] names)
    {
        // The count is fixed at four, so names needs at least four entries and each label object
        // needs a UILabel, or this throws.
        for (int i = 0; i < 4; i++)
        {
            ((UILabel)playerName1[i].gameObject.GetComponent(typeof(UILabel))).text = names[i];
            ((UILabel)playerName2[i].gameObject.GetComponent(typeof(UILabel))).text = names[i];
        }
    }

    public virtual void Main()
    {
    }
}
