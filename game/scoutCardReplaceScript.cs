/*
 * Rotates player portraits from one scout entry across a set of card transforms. cardInit coerces
 * the card array, gathers the dictionary entries of the scout's "player" map into playerIDs, fills
 * every card once, then starts the endless cardChange loop. Each step of that loop replays a
 * card's default animation, swaps its content partway through via cardReplace, and advances the
 * shared currentSpriteIndex, wrapping it to zero. cardReplace reads the player at the current
 * index, so the index at call time decides what a card shows. Awake must run before cardInit so
 * that gameController is set.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable()]
public class scoutCardReplaceScript : MonoBehaviour
{
    public float animDelayOne;
    public float rotateAdjust = 4.4f;
    public float animDelayAll = 1.8f;
    public float animSpeed = 1.4f;
    /// <summary>
    /// Holds the player dictionaries themselves, in the order the map's Values enumerate them;
    /// cardReplace reads their "player_id" and "create_date" keys.
    /// </summary>
    private List<System.Object> playerIDs = new List<System.Object>();
    private Transform[] playerCard = new Transform[3];
    private GameObject gameController;
    private int currentSpriteIndex;
    private int arrayLength;
    public virtual void Awake()
    {
        gameController = GameObject.Find("gameController");
    }
    
    public virtual void cardInit(System.Object cardList, string scoutID)
    {
        playerCard = (Transform[])RuntimeServices.Coerce(cardList, typeof(Transform[]));
        Dictionary<string, System.Object> scoutData = (Dictionary<string, System.Object>)RuntimeServices.Coerce(DataControlBase.scout[scoutID.ToString()], typeof(Dictionary<string, System.Object>));
        Dictionary<string, System.Object> playerList = (Dictionary<string, System.Object>)RuntimeServices.Coerce(scoutData["player"], typeof(Dictionary<string, System.Object>));
        System.Object obj;
        System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(playerList.Values);
        while (enumerator.MoveNext())
        {
            obj = enumerator.Current;
            // Keeps only values whose exact runtime type is Dictionary<string, object>; any other
            // value in the map is skipped.
            if (RuntimeServices.EqualityOperator(obj.GetType(), typeof(Dictionary<string, System.Object>)))
            {
                playerIDs.Add(obj);
                UnityRuntimeServices.Update(enumerator, obj);
            }
        }
        arrayLength = playerIDs.Count;
        int i = 0;
        Transform[] _to = playerCard;
        for (int _toLength = ((System.Array)_to).Length; i < _toLength; i++)
        {
            // Every card starts with currentSpriteIndex at its initial value, because each
            // cardReplace reads the index before its first yield; an empty player list makes that
            // read fail on its first line.
            StartCoroutine_Auto(cardReplace(_to[i]));
        }
        StartCoroutine_Auto(cardChange());
    }
    
    public virtual IEnumerator cardChange()
    {
        while (true)
        {
            Transform[] _from = playerCard;
            int _fromLength = ((System.Array)_from).Length;
            for (int card = 0; card < _fromLength; card++)
            {
                // Wraps before use rather than after the increment, so with three players the
                // index runs 0, 1, 2, 0 across successive cards whatever the card count.
                if (currentSpriteIndex >= arrayLength)
                {
                    currentSpriteIndex = 0;
                }
                _from[card].animation[_from[card].animation.clip.name].time = 0;
                _from[card].animation.Play();
                _from[card].animation[_from[card].animation.clip.name].speed = 0;
                _from[card].animation[_from[card].animation.clip.name].speed = 1 * animSpeed;
                // Waits until the clip has played length / rotateAdjust of its own time: a 1.1 s
                // clip with rotateAdjust 4.4 and animSpeed 1.4 waits 1.1 / 4.4 / 1.4 ≈ 0.18 s
                // before the swap.
                yield return new WaitForSeconds(_from[card].animation[_from[card].animation.clip.name].length / rotateAdjust / animSpeed);
                StartCoroutine_Auto(cardReplace(_from[card]));
                yield return new WaitForSeconds(animDelayOne);
                currentSpriteIndex++;
            }
            yield return new WaitForSeconds(animDelayAll);
        }
    }
    
    public virtual IEnumerator cardReplace(Transform card)
    {
        Dictionary<string, System.Object> playerObj = (Dictionary<string, System.Object>)RuntimeServices.Coerce(playerIDs[currentSpriteIndex], typeof(Dictionary<string, System.Object>));
        string playerID = playerObj["player_id"].ToString();
        ((widgetControlScript)gameController.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(playerID, card.gameObject, 1);
        ((widgetControlScript)gameController.gameObject.GetComponent(typeof(widgetControlScript))).setTextInChildren(playerID, card.gameObject);
        // Shows the new mark while create_date is less than seven days before the shifted clock:
        // with that clock at day 10, day 5 shows it and day 2 hides it. DateTime.Parse throws on a
        // date string it cannot read.
        if (DateTime.Now.AddSeconds(gameControlScript.timeShift).AddDays(-7) >= DateTime.Parse(playerObj["create_date"].ToString()))
        {
            ((Component)card.transform.Find("newMark")).gameObject.SetActive(false);
        }
        else
        {
            ((Component)card.transform.Find("newMark")).gameObject.SetActive(true);
        }
        ((UIPanel)card.gameObject.GetComponent(typeof(UIPanel))).enabled = false;
        yield return null;
        ((UIPanel)card.gameObject.GetComponent(typeof(UIPanel))).enabled = true;
    }
    
    public virtual void Main()
    {
    }
}
