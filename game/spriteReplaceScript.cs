/*
 * Swaps this object's sprite for the character with player_id through the gameController's
 * widgetControlScript, passing 1 when withStand is set and 0 otherwise. With autoActive this runs
 * on every enable; otherwise characterReplace can be called directly. Awake must have found
 * gameController first.
 */
using System;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;

[Serializable()]
public class spriteReplaceScript : MonoBehaviour
{
    public int player_id;
    public bool autoActive = true;
    public bool withStand = true;
    public bool isReverseDirection;
    public string chara_name;
    private GameObject gameController;
    public virtual void Awake()
    {
        gameController = GameObject.Find("gameController");
    }
    
    public virtual void OnEnable()
    {
        if (autoActive)
        {
            characterReplace();
        }
    }
    
    public virtual void characterReplace()
    {
        int flag;
        if (withStand)
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        ((widgetControlScript)gameController.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(player_id.ToString(), gameObject, flag);
        if (isReverseDirection)
        {
            float zero;
            // Taking the absolute value first makes mirroring repeatable: an x scale of 2 or -2
            // both become -2, so repeated enables never flip it back.
            zero = Mathf.Abs(transform.localScale.x) * -1;
            Vector3 scale = transform.localScale;
            scale.x = zero;
            transform.localScale = scale;
        }
    }
    
    public virtual void Main()
    {
    }
}
