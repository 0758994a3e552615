/*
 * Builds a league top screen from one user-league dictionary. Awake caches four child panels by
 * name, and Init then shows the remaining change count and picks which panels are visible. An
 * old-league card appears only for a finished old league. The current or hosted league card
 * appears when exactly one of them exists, which also hides the buttons panel. Nested league
 * values that are not already dictionaries are coerced to them before being passed to
 * PokeLeaguerCard.replaceCard. The back button starts three transition coroutines.
 */
using UnityEngine;
using System; // これを追加することでExceptionが使えるようになる
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;

public class PokeLeaguerTop : MonoBehaviour
{
    /// <summary>
    /// Filled by Awake from child names; the none-card panel is found under the name
    /// "oldNoneCardPanel".
    /// </summary>
    public Transform buttonsPanel;
    public Transform oldPokeLeaguerCardPanel;
    public Transform oldPokeLeaguerNoneCardPanel;
    public Transform newPokeLeaguerCardPanel;

    public virtual void Awake()
    {
        buttonsPanel = transform.Find("buttonsPanel").transform;
        oldPokeLeaguerCardPanel = transform.Find("oldPokeLeaguerCardPanel").transform;
        oldPokeLeaguerNoneCardPanel = transform.Find("oldNoneCardPanel").transform;
        newPokeLeaguerCardPanel = transform.Find("newPokeLeaguerCardPanel").transform;
    }

    /// <summary>
    /// Needs Awake to have run first, since it uses the cached panels; reads "change_cnt",
    /// "now_league", "host_league" and "old_league" through the indexer, so each key must be
    /// present.
    /// </summary>
    public virtual void Init(Dictionary<string, object> userFriendLeague)
    {
        bool badge = false;

        // The label reads word "1304", then the count, then word "309".
        int rest = UnityBuiltins.parseInt(userFriendLeague["change_cnt"].ToString());
        ((UILabel)transform.Find("buttonsPanel/animPanel/limitPanel/label").gameObject.GetComponent(typeof(UILabel)))
            .text = languageControlScript.getWord("1304") + rest + languageControlScript.getWord("309");

        // badge is true only when exactly one of now_league and host_league is non-null; when both
        // are set no branch matches and it stays false.
        if (userFriendLeague["now_league"] == null && userFriendLeague["host_league"] == null)
            badge = false;
        else if (userFriendLeague["now_league"] != null && userFriendLeague["host_league"] == null)
            badge = true;
        else if (userFriendLeague["now_league"] == null && userFriendLeague["host_league"] != null)
            badge = true;

        Dictionary<string, object> oldMatch = default(Dictionary<string, object>);
        // Coerces old_league to a dictionary so its "status" can be read; oldMatch stays null when
        // old_league is null.
        if (userFriendLeague["old_league"] != null)
        {
            object oldLeagueObject = userFriendLeague["old_league"];
            if (!(oldLeagueObject is Dictionary<string, object>))
                oldLeagueObject = RuntimeServices.Coerce(oldLeagueObject, typeof(Dictionary<string, object>));
            oldMatch = (Dictionary<string, object>)oldLeagueObject;
        }
                    
        // The && short-circuit keeps the null oldMatch from being read; only status "4" shows the
        // old card, and any other status shows the none panel.
        if (userFriendLeague.ContainsKey("old_league") && userFriendLeague["old_league"] != null && oldMatch["status"].ToString() == "4")
        {
            ((GameObject)oldPokeLeaguerNoneCardPanel.gameObject).SetActive(false);
            ((GameObject)oldPokeLeaguerCardPanel.gameObject).SetActive(true);

            object oldLeague = userFriendLeague["old_league"];
            if (!(oldLeague is Dictionary<string, object>))
                oldLeague = RuntimeServices.Coerce(oldLeague, typeof(Dictionary<string, object>));
            ((PokeLeaguerCard)((GameObject)oldPokeLeaguerCardPanel.gameObject).GetComponent(typeof(PokeLeaguerCard))).replaceCard((Dictionary<string, object>)oldLeague);
        }
        else
        {
            ((GameObject)oldPokeLeaguerNoneCardPanel.gameObject).SetActive(true);
            ((GameObject)oldPokeLeaguerCardPanel.gameObject).SetActive(false);
        }

        ((GameObject)buttonsPanel.gameObject).SetActive(!badge);

        // With no new-league card the buttons stay visible, so the banner is moved to y 41 and the
        // old card panel to y -57.
        if (!badge)
        {
            Vector3 bannerPosition = transform.Find("bannerPanel").transform.localPosition;
            bannerPosition.y = 41;
            transform.Find("bannerPanel").transform.localPosition = bannerPosition;
            Vector3 oldCardPosition = transform.transform.Find("oldPokeLeaguerCardPanel").transform.localPosition;
            oldCardPosition.y = -57;
            transform.transform.Find("oldPokeLeaguerCardPanel").transform.localPosition = oldCardPosition;
            Vector3 oldCardPanelPosition = transform.Find("oldPokeLeaguerCardPanel").transform.localPosition;
            oldCardPanelPosition.y = -57;
            transform.Find("oldPokeLeaguerCardPanel").transform.localPosition = oldCardPanelPosition;
        }

        ((GameObject)newPokeLeaguerCardPanel.gameObject).SetActive(badge);

        // These branches use the same two tests as the badge logic, so replaceCard runs exactly
        // when the new panel is active. The second argument is false for now_league and true for
        // host_league.
        if (userFriendLeague["now_league"] != null && userFriendLeague["host_league"] == null)
        {
            object nowLeague = userFriendLeague["now_league"];
            if (!(nowLeague is Dictionary<string, object>))
                nowLeague = RuntimeServices.Coerce(nowLeague, typeof(Dictionary<string, object>));
            ((PokeLeaguerCard)((GameObject)newPokeLeaguerCardPanel.gameObject).GetComponent(typeof(PokeLeaguerCard)))
                .replaceCard((Dictionary<string, object>)nowLeague, false, true);
        }
        else if (userFriendLeague["now_league"] == null && userFriendLeague["host_league"] != null)
        {
            object hostLeague = userFriendLeague["host_league"];
            if (!(hostLeague is Dictionary<string, object>))
                hostLeague = RuntimeServices.Coerce(hostLeague, typeof(Dictionary<string, object>));
            ((PokeLeaguerCard)((GameObject)newPokeLeaguerCardPanel.gameObject).GetComponent(typeof(PokeLeaguerCard)))
                .replaceCard((Dictionary<string, object>)hostLeague, true, true);
        }
    }

    /// <summary>
    /// The button must carry transitionInfos and transitionButtonScript. Each StartCoroutine runs
    /// its coroutine up to its first yield before the next one starts, so the three start in this
    /// order on this component.
    /// </summary>
    public virtual void onBackMatchTopButton(GameObject button)
    {
        StartCoroutine(((transitionInfos)button.GetComponent(typeof(transitionInfos)))
            .SetTransitionAll());
        StartCoroutine(((transitionButtonScript)button.GetComponent(typeof(transitionButtonScript)))
            .activeWindow());
        StartCoroutine(((transitionButtonScript)button.GetComponent(typeof(transitionButtonScript)))
            .doTransition());
    }

    public virtual void Main()
    {
    }
}
