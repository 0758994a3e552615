public partial class gameControlScript : UnityEngine.MonoBehaviour
{
  /// <summary>
  /// Scans every league in dataControlScript.m_league and returns the fight_result dictionary of
  /// the first league whose date window holds the moment one week before the shifted clock (now
  /// plus timeShift seconds, minus 7 days). It returns null when no league matches. Example: if the
  /// shifted clock reads the 10th, the probe is the 3rd, so a league running from the 1st to the
  /// 8th matches and one starting on the 3rd also matches.
  /// </summary>
  public virtual   System.Collections.Generic.Dictionary<string,object> getLastWeeksFightResult ()
  {
    var       leagueRank = -2;
    var       teamRank = -2;
    System.Collections.Generic.Dictionary<string,object>       prevFightResult = null;
    // The loop stops at the first match, so if league windows overlap, the result depends on the
    // dictionary's enumeration order.
    foreach (var leagueValue in dataControlScript.m_league.Values) {
      var       leagueObj = ((System.Collections.Generic.Dictionary<string,object>)(leagueValue));
      var       startDate = System.DateTime.Parse(leagueObj["start_date"].ToString());
      // The window is half-open: a probe equal to start_date counts, and one equal to end_date
      // does not. The same shifted-clock expression is rebuilt for each comparison, so both checks
      // read the clock separately.
      if (System.DateTime.Now.AddSeconds(((double)(timeShift))).AddDays(-7) >= startDate) {
        startDate = System.DateTime.Parse(leagueObj["end_date"].ToString());
        if (System.DateTime.Now.AddSeconds(((double)(timeShift))).AddDays(-7) < startDate) {
          var       fightResult = ((System.Collections.Generic.Dictionary<string,object>)(leagueObj["fight_result"]));
          leagueRank = UnityScript.Lang.UnityBuiltins.parseInt(fightResult["league_rank"].ToString());
          teamRank = UnityScript.Lang.UnityBuiltins.parseInt(fightResult["team_ranking"].ToString());
          prevFightResult = fightResult;
          break;
        }
      }
    }
    return prevFightResult;
  }
  
  /// <summary>
  /// Compares the user's current league rank with last week's and shows the matching promotion,
  /// demotion or result pop-up. Nothing is shown when getLastWeeksFightResult finds no league for
  /// last week. Example: current league_rank 4 and last week's 5 give rank -1, which selects the
  /// demotion branch.
  /// </summary>
  public virtual   System.Collections.IEnumerator leagueRankCheck ()
  {
    var       lastWeekFightResult = getLastWeeksFightResult();
    if (lastWeekFightResult != null) {
      // The current league is looked up by the user's league_id key in m_league, not by date.
      var       leagueObj = ((System.Collections.Generic.Dictionary<string,object>)(dataControlScript.m_league[((System.Collections.Generic.Dictionary<string,object>)(DataControlBase.user))["league_id"]]));
      var       fightResult = ((System.Collections.Generic.Dictionary<string,object>)(leagueObj["fight_result"]));
      var       currentRank = UnityScript.Lang.UnityBuiltins.parseInt(fightResult["league_rank"].ToString());
      // Positive means the current league_rank is higher than last week's, zero means the same
      // league; the pop-up branches on this sign.
      var       rank = currentRank - UnityScript.Lang.UnityBuiltins.parseInt(lastWeekFightResult["league_rank"].ToString());
      yield return StartCoroutine_Auto(promotionPopUpReplace(UnityScript.Lang.UnityBuiltins.parseInt(lastWeekFightResult["team_ranking"].ToString()), currentRank, rank));
    }
    // Yields one more frame on both paths, so the coroutine never finishes in the frame it was
    // started.
    yield return null;
  }
  
  /// <summary>
  /// Loads the promotion pop-up into commonPopUpPanel and runs its transition. It then sets the
  /// leader sprite, title sprite, message and the player and light positions from the sign of rank,
  /// and waits until the pop-up is deactivated. A caller that yields on this coroutine, as
  /// leagueRankCheck does, therefore resumes only after the pop-up is closed. Example: lastTeamRank
  /// 1, currentRank 3, rank 1 selects the promotion branch with words 789, 790 and 791 around "1"
  /// and the name of league 3.
  /// </summary>
  public virtual   System.Collections.IEnumerator promotionPopUpReplace ( int lastTeamRank ,  int currentRank ,  int rank )
  {
    yield return StartCoroutine_Auto(((loadControlScript)(gameObject.GetComponent(typeof(loadControlScript)))).LoadAndCreateObject("popUpPromotion", "popUpPromotion", UIControl.commonPanel.transform.Find("commonPopUpPanel"), new UnityEngine.Vector3(-2000, 1984, -660), new UnityEngine.Vector3(1, 1, 1), "LOGIN"));
    popUpPromotion = UIControl.commonPanel.transform.Find("commonPopUpPanel/popUpPromotion");
    string       spriteNameString = null;
    string       comment = null;
    // Both positions default to the current rank. The promotion branch replaces them with the
    // previous rank's position, and the final-stage branch sets them to the current rank again.
    UnityEngine.Vector3       PlayerPos = ((UnityEngine.Vector3)(getPromotionPosition(currentRank)));
    UnityEngine.Vector3       lightPos = ((UnityEngine.Vector3)(getPromotionPosition(currentRank)));
    popUpPromotion.gameObject.SetActive(true);
    yield return StartCoroutine_Auto(((transitionButtonScript)(popUpPromotion.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
    // When playerUniqueIDToID returns the unique id unchanged, treated here as having no mapping,
    // the sprite falls back to id "0001".
    var       id = ((string)(dataControlScript.playerUniqueIDToID(((System.Collections.Generic.Dictionary<string,object>)(DataControlBase.user))["leader_player_unique_id"].ToString())));
    if (id == ((System.Collections.Generic.Dictionary<string,object>)(DataControlBase.user))["leader_player_unique_id"].ToString()) {
      id = "0001";
    }
    ((widgetControlScript)(gameObject.GetComponent(typeof(widgetControlScript)))).spriteReplace(id, popUpPromotion.gameObject, 0);
    if (rank > 0) {
      spriteNameString = "text_promotion";
      comment = languageControlScript.getWord("789") + lastTeamRank + languageControlScript.getWord("790") + getLeagueName(currentRank) + languageControlScript.getWord("791");
      ((audioControlScript)(UnityEngine.GameObject.Find("audioController").GetComponent(typeof(audioControlScript)))).PlaySE(3);
      // On promotion the panels are placed at the rank below the current one, and the clip plays
      // forward from time 0.
      PlayerPos = ((UnityEngine.Vector3)(getPromotionPosition(currentRank - 1)));
      lightPos = ((UnityEngine.Vector3)(getPromotionPosition(currentRank - 1)));
      popUpPromotion.Find("animPanel").animation[popUpPromotion.Find("animPanel").animation.clip.name].time = 0;
      popUpPromotion.Find("animPanel").animation[popUpPromotion.Find("animPanel").animation.clip.name].speed = 1;
      popUpPromotion.Find("animPanel").animation.Play();
      // The stored LeagueRank is only raised, never lowered, and only if the key already exists;
      // when it is absent, nothing is written here.
      if (UnityEngine.PlayerPrefs.HasKey("LeagueRank")) {
        var       oldRank = UnityEngine.PlayerPrefs.GetInt("LeagueRank");
        var       newRank = UnityScript.Lang.UnityBuiltins.parseInt(currentRank);
        if (newRank > oldRank) {
          UnityEngine.PlayerPrefs.DeleteKey("LeagueRank");
          UnityEngine.PlayerPrefs.SetInt("LeagueRank", newRank);
        }
      }
    }else {
      if (rank < 0) {
        spriteNameString = "text_demotion";
        comment = languageControlScript.getWord("789") + lastTeamRank + languageControlScript.getWord("793") + getLeagueName(currentRank) + languageControlScript.getWord("794");
        // Demotion plays the same clip in reverse, starting at its end time with speed -1, while
        // the panels stay at the current rank's position.
        popUpPromotion.Find("animPanel").animation[popUpPromotion.Find("animPanel").animation.clip.name].time = popUpPromotion.Find("animPanel").animation[popUpPromotion.Find("animPanel").animation.clip.name].length;
        popUpPromotion.Find("animPanel").animation[popUpPromotion.Find("animPanel").animation.clip.name].speed = -1;
        popUpPromotion.Find("animPanel").animation.Play();
      }else {
        if (rank == 0) {
          // A tie in league 5 is treated specially for team ranks 1 and 2; any other team rank in
          // league 5 shows the remain message that ends with word 800, not 801.
          if (currentRank == 5) {
            if (lastTeamRank == 1 || lastTeamRank == 2) {
              // The victory or second-place titles are used only when maintenance_detail exists
              // and its "tour" entry equals 2; otherwise the go-to-final-stage title is shown.
              if (dataControlScript.maintenance_detail != null && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["tour"], 2)) {
                // Enlarges the title container by 1.2 on each axis, relative to its current scale,
                // for the victory and second-place titles.
                popUpPromotion.Find("mainPanel/spriteAdjustPanel").localScale = popUpPromotion.Find("mainPanel/spriteAdjustPanel").localScale * 1.2f;
                if (lastTeamRank == 1) {
                  spriteNameString = "text_victory";
                  comment = languageControlScript.getWord("789") + lastTeamRank + languageControlScript.getWord("795");
                }else {
                  spriteNameString = "text_secondplace";
                  comment = languageControlScript.getWord("789") + lastTeamRank + languageControlScript.getWord("796");
                }
              }else {
                spriteNameString = "text_go_finalstage";
                if (lastTeamRank == 1) {
                  comment = languageControlScript.getWord("789") + lastTeamRank + languageControlScript.getWord("797");
                }else {
                  comment = languageControlScript.getWord("789") + lastTeamRank + languageControlScript.getWord("798");
                }
                // The final-stage case plays the clip forward with the panels at the current rank,
                // not at the rank below as a promotion does.
                PlayerPos = ((UnityEngine.Vector3)(getPromotionPosition(currentRank)));
                lightPos = ((UnityEngine.Vector3)(getPromotionPosition(currentRank)));
                popUpPromotion.Find("animPanel").animation[popUpPromotion.Find("animPanel").animation.clip.name].time = 0;
                popUpPromotion.Find("animPanel").animation[popUpPromotion.Find("animPanel").animation.clip.name].speed = 1;
                popUpPromotion.Find("animPanel").animation.Play();
              }
              ((audioControlScript)(UnityEngine.GameObject.Find("audioController").GetComponent(typeof(audioControlScript)))).PlaySE(3);
            }else {
              spriteNameString = "text_remain";
              comment = languageControlScript.getWord("789") + lastTeamRank + languageControlScript.getWord("799") + getLeagueName(currentRank) + languageControlScript.getWord("800");
            }
          }else {
            // A tie in any league other than 5 shows the remain title with closing word 801.
            spriteNameString = "text_remain";
            comment = languageControlScript.getWord("789") + lastTeamRank + languageControlScript.getWord("799") + getLeagueName(currentRank) + languageControlScript.getWord("801");
          }
        }
      }
    }
    ((UILabel)(popUpPromotion.Find("mainPanel/descriptionLabel").gameObject.GetComponent(typeof(UILabel)))).text = comment;
    ((UISprite)(popUpPromotion.Find("mainPanel/spriteAdjustPanel/promotionTitle").gameObject.GetComponent(typeof(UISprite)))).spriteName = spriteNameString;
    ((UISprite)(popUpPromotion.Find("mainPanel/spriteAdjustPanel/promotionTitle").gameObject.GetComponent(typeof(UISprite)))).MakePixelPerfect();
    // The player panel takes the full position. The light panel takes only its y value and keeps
    // its own x and z.
    popUpPromotion.Find("animPanel/playerPanel").localPosition = PlayerPos;
    var       lightPanelPos = popUpPromotion.Find("animPanel/lightPanel").localPosition;
    lightPanelPos.y = lightPos.y;
    popUpPromotion.Find("animPanel/lightPanel").localPosition = lightPanelPos;
    // Polls once per frame until some other code deactivates the pop-up or one of its parents.
    while (popUpPromotion.gameObject.activeInHierarchy) {
      yield return null;
    }
  }
  
  /// <summary>
  /// Maps league ranks 1 to 6 to their localized names and returns an empty string for any other
  /// rank. Rank 7 has a position in getPromotionPosition but no name here.
  /// </summary>
  public virtual   string getLeagueName ( int rank )
  {
    if (rank == 1) {
      return languageControlScript.getWord("802");
    }else if (rank == 2) {
        return languageControlScript.getWord("803");
      }else if (rank == 3) {
          return languageControlScript.getWord("804");
        }else if (rank == 4) {
            return languageControlScript.getWord("805");
          }else if (rank == 5) {
              return languageControlScript.getWord("806");
            }else if (rank == 6) {
                return languageControlScript.getWord("245");
              }
    return System.String.Empty;
  }
  
  /// <summary>
  /// Returns the boxed panel position for ranks 1 to 7, stepping x by 4 and y by about 64 per rank.
  /// Example: rank 3 gives (8, 130, 0). Any other rank returns an empty string, so the Vector3
  /// casts in promotionPopUpReplace require rank to stay within 1 to 7.
  /// </summary>
  public virtual   object getPromotionPosition ( int rank )
  {
    if (rank == 1) {
      return new UnityEngine.Vector3(0, 0, 0);
    }else if (rank == 2) {
        return new UnityEngine.Vector3(4.0f, 65.5f, 0);
      }else if (rank == 3) {
          return new UnityEngine.Vector3(8.0f, 130.0f, 0);
        }else if (rank == 4) {
            return new UnityEngine.Vector3(12.0f, 194.5f, 0);
          }else if (rank == 5) {
              return new UnityEngine.Vector3(16.0f, 257.0f, 0);
            }else if (rank == 6) {
                return new UnityEngine.Vector3(20.0f, 322.0f, 0);
              }else if (rank == 7) {
                  return new UnityEngine.Vector3(24.0f, 385.0f, 0);
                }
    return System.String.Empty;
  }
  
  /// <summary>
  /// Loads tutorial2Panel under tutorialPanel, applies and runs the pressed button's transitions,
  /// waits 0.2 seconds, and then starts the panel's effect animation. Each step is awaited before
  /// the next one begins.
  /// </summary>
  public virtual   System.Collections.IEnumerator openTutorialWindow2 ( UnityEngine.GameObject button )
  {
    UnityEngine.Debug.Log("tutorial2");
    yield return StartCoroutine_Auto(((loadControlScript)(gameObject.GetComponent(typeof(loadControlScript)))).LoadAndCreateObject("tutorial2Panel", "tutorial2Panel", UIControl.commonPanel.transform.Find("tutorialPanel"), new UnityEngine.Vector3(0, 0, -6), new UnityEngine.Vector3(1, 1, 1), "TUTORIAL"));
    yield return StartCoroutine_Auto(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());
    yield return StartCoroutine_Auto(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
    yield return new UnityEngine.WaitForSeconds(0.2f);
    eventControl.effectAnimStart(UIControl.commonPanel.transform.Find("tutorialPanel/tutorial2Panel"));
  }
  
  /// <summary>
  /// Unlike openTutorialWindow2, this turns off the button's collider before loading, so the button
  /// cannot be pressed again while the window opens.
  /// </summary>
  public virtual   System.Collections.IEnumerator dev_openTutorialWindow2 ( UnityEngine.GameObject button )
  {
    UnityEngine.Debug.Log("dev_tutorial2");
    button.gameObject.collider.enabled = false;
    yield return StartCoroutine_Auto(((loadControlScript)(gameObject.GetComponent(typeof(loadControlScript)))).LoadAndCreateObject("dev_tutorial2Panel", "dev_tutorial2Panel", UIControl.commonPanel.transform.Find("tutorialPanel"), new UnityEngine.Vector3(0, 0, -6), new UnityEngine.Vector3(1, 1, 1), "TUTORIAL"));
    yield return StartCoroutine_Auto(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());
    foreach (var formValue in dataControlScript.form.Values) {
      var       f = ((System.Collections.Generic.Dictionary<string,object>)(formValue));
      var       formID = f["form_id"].ToString();
      // Only forms 1, 6 and 8 are drawn. The child path ends in the form_id, so the loaded panel
      // must contain formationImagePrefab1, 6 and 8.
      if (formID == "1" || formID == "6" || formID == "8") {
        var       target = UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorial2Panel/adjustPanel/tacticsPanel/animPanel/formationImagePrefab" + f["form_id"].ToString());
        editControl.formationDotReplaceForShop(target.gameObject, ((System.Collections.Generic.Dictionary<string,object>)(f["form"])));
      }
    }
    yield return StartCoroutine_Auto(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
    yield return new UnityEngine.WaitForSeconds(0.2f);
    eventControl.effectAnimStart(UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorial2Panel"));
  }
  
  /// <summary>
  /// Turns off the button's collider and starts startGame on the first gameControlScript attached
  /// to this GameObject. The call is not awaited, so this method returns before the game starts.
  /// </summary>
  public virtual   void closeTutorialWindow2 ( UnityEngine.GameObject button )
  {
    button.gameObject.collider.enabled = false;
    StartCoroutine_Auto(((gameControlScript)(gameObject.GetComponent(typeof(gameControlScript)))).startGame());
  }
  
  /// <summary>
  /// Same open sequence as openTutorialWindow2, for dev_tutorial3Panel, with the button's collider
  /// turned off first.
  /// </summary>
  public virtual   System.Collections.IEnumerator dev_openTutorialWindow3 ( UnityEngine.GameObject button )
  {
    UnityEngine.Debug.Log("dev_tutorial3");
    button.collider.enabled = false;
    yield return StartCoroutine_Auto(((loadControlScript)(gameObject.GetComponent(typeof(loadControlScript)))).LoadAndCreateObject("dev_tutorial3Panel", "dev_tutorial3Panel", UIControl.commonPanel.transform.Find("tutorialPanel"), new UnityEngine.Vector3(0, 0, -6), new UnityEngine.Vector3(1, 1, 1), "TUTORIAL"));
    yield return StartCoroutine_Auto(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());
    yield return StartCoroutine_Auto(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
    yield return new UnityEngine.WaitForSeconds(0.2f);
    eventControl.effectAnimStart(UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorial3Panel"));
  }
  
  /// <summary>
  /// Turns off the button's collider and starts startGame on the gameControlScript component
  /// without waiting for it.
  /// </summary>
  public virtual   void dev_closeTutorialWindow3 ( UnityEngine.GameObject button )
  {
    button.gameObject.collider.enabled = false;
    StartCoroutine_Auto(((gameControlScript)(gameObject.GetComponent(typeof(gameControlScript)))).startGame());
  }
  
  /// <summary>
  /// Loads the start pop-up at z -100, activates it through NGUITools, and starts its effect
  /// animation after 0.2 seconds.
  /// </summary>
  public virtual   System.Collections.IEnumerator openStartTutrialPopUp ()
  {
    yield return StartCoroutine_Auto(((loadControlScript)(gameObject.GetComponent(typeof(loadControlScript)))).LoadAndCreateObject("tutorialStartPopUp", "tutorialStartPopUp", UIControl.commonPanel.transform.Find("tutorialPanel"), new UnityEngine.Vector3(0, 0, -100), new UnityEngine.Vector3(1, 1, 1), "TUTORIAL"));
    NGUITools.SetActive(UIControl.commonPanel.transform.Find("tutorialPanel/tutorialStartPopUp").gameObject, true);
    yield return new UnityEngine.WaitForSeconds(0.2f);
    eventControl.effectAnimStart(UIControl.commonPanel.transform.Find("tutorialPanel/tutorialStartPopUp"));
  }
  
  /// <summary>
  /// Same as openStartTutrialPopUp, for the dev_ pop-up placed at z -730.
  /// </summary>
  public virtual   System.Collections.IEnumerator dev_openStartTutrialPopUp ()
  {
    yield return StartCoroutine_Auto(((loadControlScript)(gameObject.GetComponent(typeof(loadControlScript)))).LoadAndCreateObject("dev_tutorialStartPopUp", "dev_tutorialStartPopUp", UIControl.commonPanel.transform.Find("tutorialPanel"), new UnityEngine.Vector3(0, 0, -730), new UnityEngine.Vector3(1, 1, 1), "TUTORIAL"));
    NGUITools.SetActive(UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialStartPopUp").gameObject, true);
    yield return new UnityEngine.WaitForSeconds(0.2f);
    eventControl.effectAnimStart(UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialStartPopUp"));
  }
  
  /// <summary>
  /// Closes the tutorial in a fixed order: the button's transition, the start pop-up's closing
  /// animation, the clear screen's transition inside tutorial2Panel, and then the black screen's
  /// fade. One second later the black screen is hidden and windowInit is sent.
  /// </summary>
  public virtual   System.Collections.IEnumerator closeTutorialWindow ( UnityEngine.GameObject button )
  {
    yield return StartCoroutine_Auto(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
    // Started without waiting, so the pop-up's closing animation runs alongside the clear-screen
    // transition.
    StartCoroutine_Auto(((effectAnimScript)(UIControl.commonPanel.transform.Find("tutorialPanel/tutorialStartPopUp/animPanel").gameObject.GetComponent(typeof(effectAnimScript)))).endAnim2());
    // Requires tutorial2Panel to be loaded already, as openTutorialWindow2 does; Transform.Find
    // cannot locate the clear screen otherwise.
    yield return StartCoroutine_Auto(((transitionButtonScript)(UIControl.commonPanel.transform.Find("tutorialPanel/tutorial2Panel/adjustPanel/backButtonPrefab/clearScreen").gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
    StartCoroutine_Auto(((effectAnimScript)(UIControl.commonPanel.transform.Find("tutorialPanel/tutorialBlackScreen").gameObject.GetComponent(typeof(effectAnimScript)))).endAnim());
    // The black screen is deactivated one second after its fade starts; the fade coroutine is not
    // awaited.
    yield return new UnityEngine.WaitForSeconds(1.0f);
    UIControl.commonPanel.transform.Find("tutorialPanel/tutorialBlackScreen").gameObject.SetActive(false);
    // RequireReceiver makes Unity log an error if no component on this GameObject defines
    // windowInit.
    SendMessage("windowInit", UnityEngine.SendMessageOptions.RequireReceiver);
  }
  
  /// <summary>
  /// Same close sequence as closeTutorialWindow, using the dev start pop-up and the clear screen
  /// inside dev_tutorial3Panel.
  /// </summary>
  public virtual   System.Collections.IEnumerator dev_closeTutorialWindow ( UnityEngine.GameObject button )
  {
    yield return StartCoroutine_Auto(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
    StartCoroutine_Auto(((effectAnimScript)(UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialStartPopUp/animPanel").gameObject.GetComponent(typeof(effectAnimScript)))).endAnim2());
    // Requires dev_tutorial3Panel to be loaded, as dev_openTutorialWindow3 does, before this path
    // can be found.
    yield return StartCoroutine_Auto(((transitionButtonScript)(UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorial3Panel/animPanel/adjustPanel/backButtonPrefab/clearScreen").gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
    StartCoroutine_Auto(((effectAnimScript)(UIControl.commonPanel.transform.Find("tutorialPanel/tutorialBlackScreen").gameObject.GetComponent(typeof(effectAnimScript)))).endAnim());
    yield return new UnityEngine.WaitForSeconds(1.0f);
    UIControl.commonPanel.transform.Find("tutorialPanel/tutorialBlackScreen").gameObject.SetActive(false);
    SendMessage("windowInit", UnityEngine.SendMessageOptions.RequireReceiver);
  }
  
  /// <summary>
  /// Loads the end pop-up at z -100 and starts its effect animation 0.2 seconds after the button's
  /// transition. Unlike the other openers, SetTransitionAll is started here but not awaited.
  /// </summary>
  public virtual   System.Collections.IEnumerator openEndTutrialPopUp ( UnityEngine.GameObject button )
  {
    yield return StartCoroutine_Auto(((loadControlScript)(gameObject.GetComponent(typeof(loadControlScript)))).LoadAndCreateObject("tutorialEndPopUp", "tutorialEndPopUp", UIControl.commonPanel.transform.Find("tutorialPanel"), new UnityEngine.Vector3(0, 0, -100), new UnityEngine.Vector3(1, 1, 1), "TUTORIAL"));
    StartCoroutine_Auto(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());
    yield return StartCoroutine_Auto(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
    yield return new UnityEngine.WaitForSeconds(0.2f);
    eventControl.effectAnimStart(UIControl.commonPanel.transform.Find("tutorialPanel/tutorialEndPopUp"));
  }
  
  /// <summary>
  /// Hides subPanel's black screen, waits half a second, loads the dev end pop-up, then hides
  /// subPanel's clear screen and shows the pop-up. GameObject.Find locates only active objects, so
  /// subPanel must be active when this runs.
  /// </summary>
  public virtual   System.Collections.IEnumerator dev_openEndTutrialPopUp ()
  {
    UnityEngine.GameObject.Find("subPanel").transform.Find("blackScreen").gameObject.SetActive(false);
    yield return new UnityEngine.WaitForSeconds(0.5f);
    yield return StartCoroutine_Auto(((loadControlScript)(gameObject.GetComponent(typeof(loadControlScript)))).LoadAndCreateObject("dev_tutorialEndPopUp", "dev_tutorialEndPopUp", UIControl.commonPanel.transform.Find("tutorialPanel"), new UnityEngine.Vector3(0, 0, -100), new UnityEngine.Vector3(1, 1, 1), "TUTORIAL"));
    // The clear screen is hidden only after loading finishes. The pop-up is activated directly,
    // without a button transition or a delay before its effect animation.
    UnityEngine.GameObject.Find("subPanel").transform.Find("clearScreen").gameObject.SetActive(false);
    UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEndPopUp").gameObject.SetActive(true);
    eventControl.effectAnimStart(UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEndPopUp"));
  }
}
