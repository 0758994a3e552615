/*
 * Picks this object's UISprite art from the device clock on every enable. Before santaStartDate or
 * from kimonoEndDate on it uses "_d", from santaStartDate until kimonoStartDate "_b", and from
 * kimonoStartDate until kimonoEndDate "_c", then resizes with MakePixelPerfect. Each lower bound
 * is inclusive and each upper bound exclusive.
 */
using System;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;

[Serializable()]
public class secretaryReplaceScript : MonoBehaviour
{
    public DateTime santaStartDate = new DateTime(2014, 12, 19, 0, 0, 0);
    public DateTime kimonoStartDate = new DateTime(2015, 1, 1, 0, 0, 0);
    public DateTime kimonoEndDate = new DateTime(2015, 1, 15, 0, 0, 0);
    public virtual void OnEnable()
    {
        DateTime serverTime = DateTime.Now;
        if (santaStartDate > serverTime || serverTime >= kimonoEndDate)
        {
            ((UISprite)gameObject.GetComponent(typeof(UISprite))).spriteName = "9001_01_scout4_d";
        }
        else
        {
            if (serverTime >= santaStartDate && kimonoStartDate > serverTime)
            {
                ((UISprite)gameObject.GetComponent(typeof(UISprite))).spriteName = "9001_01_scout4_b";
            }
            else
            {
                if (serverTime >= kimonoStartDate && kimonoEndDate > serverTime)
                {
                    ((UISprite)gameObject.GetComponent(typeof(UISprite))).spriteName = "9001_01_scout4_c";
                }
            }
        }
        ((UISprite)gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
    }
    
    public virtual void Main()
    {
    }
}
