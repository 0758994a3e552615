/*
 * Shows an info pop-up, opens a news banner item and opens the info window, each as a Unity
 * coroutine written as an explicit state machine. Each generator class only stores its arguments,
 * and every GetEnumerator call builds a fresh enumerator that copies them. Each enumerator's
 * MoveNext runs one step per call and keeps values that must survive between steps in fields.
 * Nested work is started with StartCoroutine_Auto on the owning UIControlScript. Yielding that
 * Coroutine makes the outer coroutine wait until the nested one finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class UIControlScript : UIControlBase
{
  /// <summary>
  /// Hands back a fresh enumerator, so the caller must run the result with StartCoroutine for
  /// anything to happen, and two calls never share progress.
  /// </summary>
  public virtual IEnumerator makeInfoPopUp(GameObject popUp, string message, bool keepBlackScreen, int UILayer)
  {
    return new PopUpCoroutine(popUp, message, keepBlackScreen, UILayer, this).GetEnumerator();
  }

  [Serializable]
  internal sealed class PopUpCoroutine : Boo.Lang.GenericGenerator<Coroutine>
  {
    internal GameObject popUp;

    internal string message;

    internal bool keepBlackScreen;

    internal int uiLayer;

    /// <summary>
    /// Owning script, used to start nested coroutines.
    /// </summary>
    internal UIControlScript self;

    public PopUpCoroutine(GameObject popUp, string message, bool keepBlackScreen, int UILayer, UIControlScript self_)
    {
      this.popUp = popUp;
      this.message = message;
      this.keepBlackScreen = keepBlackScreen;
      uiLayer = UILayer;
      self = self_;
    }

    public override IEnumerator<Coroutine> GetEnumerator()
    {
      return new PopUpEnumerator(popUp, message, keepBlackScreen, uiLayer, self);
    }

    /// <summary>
    /// Its fields hold values that must live across yields, because MoveNext returns after every
    /// step.
    /// </summary>
    [Serializable]
    internal sealed class PopUpEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
    {
      internal Component[] components;

      internal Component component;

      internal Transform window;

      internal Transform okButton;

      internal string[] lines;

      internal int componentIndex;

      internal Component[] componentArray;

      internal int componentCount;

      internal int windowHeight;

      internal Vector3 windowScale;

      internal int buttonY;

      internal Vector3 buttonPosition;

      internal int defaultWindowHeight;

      internal Vector3 defaultWindowScale;

      internal int defaultButtonY;

      internal Vector3 defaultButtonPosition;

      internal GameObject popUp;

      internal string message;

      internal bool keepBlackScreen;

      internal int uiLayer;

      internal UIControlScript self;

      public PopUpEnumerator(GameObject popUp, string message, bool keepBlackScreen, int UILayer, UIControlScript self_)
      {
        this.popUp = popUp;
        this.message = message;
        this.keepBlackScreen = keepBlackScreen;
        uiLayer = UILayer;
        self = self_;
      }

      public override bool MoveNext()
      {
        // The first call takes the default branch; 2 runs after the transition finishes, 3 is the
        // per-frame wait, and 1 means finished.
        switch (_state)
        {
          case 1:
            return false;

          case 2:
            // Text and layout are applied only after the opening transition has completed, because
            // the step that starts it yields its Coroutine.
            popUp.transform.Find("Label").gameObject.GetComponent<UILabel>().text = message;
            window = popUp.transform.Find("window").transform;
            okButton = popUp.transform.Find("OKButton").transform;
            // Splits on the newline character, so a message ending in a newline counts one extra,
            // empty line.
            lines = message.Split(new char[] {char.Parse("\n")});
            Debug.Log(lines.Length);

            // Messages of four or more lines grow the window by 36 and lower the button by 18 per
            // line beyond two. For example, 5 lines give a height of 234 + 36 * 3 = 342 and a
            // button y of -54 - 18 * 3 = -108. Three lines use the base size, so the height jumps
            // from 234 straight to 306 at four lines.
            if (lines.Length >= 4)
            {
              windowHeight = 234 + 36 * (lines.Length - 2);
              windowScale = window.transform.localScale;
              windowScale.y = windowHeight;
              window.transform.localScale = windowScale;
              buttonY = -54 - 18 * (lines.Length - 2);
              buttonPosition = okButton.transform.localPosition;
              buttonPosition.y = buttonY;
              okButton.transform.localPosition = buttonPosition;
            }
            else
            {
              // The base size is written even when it is already set, so a pop-up last stretched
              // by a longer message shrinks back.
              defaultWindowHeight = 234;
              defaultWindowScale = window.transform.localScale;
              defaultWindowScale.y = defaultWindowHeight;
              window.transform.localScale = defaultWindowScale;
              defaultButtonY = -54;
              defaultButtonPosition = okButton.transform.localPosition;
              defaultButtonPosition.y = defaultButtonY;
              okButton.transform.localPosition = defaultButtonPosition;
            }

            break;

          case 3:
            break;

          default:
            // Only the root's layer is compared, so if the root already matches, its children are
            // left as they are. GetComponentsInChildren with true also returns inactive children
            // and the root itself.
            if (popUp.gameObject.layer != uiLayer)
            {
              components = popUp.GetComponentsInChildren(typeof(Transform), true);
              componentIndex = 0;
              componentArray = components;
              componentCount = componentArray.Length;

              for (; componentIndex < componentCount; componentIndex++)
              {
                component = componentArray[componentIndex];
                component.gameObject.layer = uiLayer;
              }
            }

            popUp.gameObject.SetActive(true);
            // The flag goes to the OKButton's transitionButtonScript, while the transition started
            // next belongs to the pop-up's own transitionButtonScript.
            popUp.transform.Find("OKButton").gameObject.GetComponent<transitionButtonScript>().keepBlackScreen = keepBlackScreen;
            return Yield(2, self.StartCoroutine_Auto(popUp.gameObject.GetComponent<transitionButtonScript>().doTransition()));
        }

        // Yields null once per frame until the pop-up, or a parent, is deactivated, so the caller
        // waits for the pop-up to be dismissed.
        if (popUp.gameObject.activeInHierarchy)
        {
          return YieldDefault(3);
        }

        // Moves to state 1 so that any later MoveNext returns false at once.
        YieldDefault(1);
        return false;
      }
    }
  }

  /// <summary>
  /// Wraps onBannerTipsTypeEvent so it can run as a Coroutine-typed generator.
  /// </summary>
  [Serializable]
  internal sealed class NewsCoroutine : Boo.Lang.GenericGenerator<Coroutine>
  {
    internal GameObject button;

    internal Dictionary<string, object> newsObj;

    internal int id;

    internal UIControlScript self;

    public NewsCoroutine(GameObject button, Dictionary<string, object> newsObj, int id, UIControlScript self_)
    {
      this.button = button;
      this.newsObj = newsObj;
      this.id = id;
      self = self_;
    }

    public override IEnumerator<Coroutine> GetEnumerator()
    {
      return new NewsEnumerator(button, newsObj, id, self);
    }

    [Serializable]
    internal sealed class NewsEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
    {
      internal Transform panel;

      internal Transform detailPanel;

      internal string[] dateParts;

      internal Transform contentLabel;

      internal DateTime startDate;

      internal DateTime endDate;

      internal float contentHeight;

      internal Vector3 contentScale;

      internal int buttonY;

      internal Vector3 buttonPosition;

      internal float defaultContentHeight;

      internal Vector3 defaultContentScale;

      internal int defaultButtonY;

      internal Vector3 defaultButtonPosition;

      internal GameObject button;

      internal Dictionary<string, object> newsObj;

      internal int id;

      internal UIControlScript self;

      public NewsEnumerator(GameObject button, Dictionary<string, object> newsObj, int id, UIControlScript self_)
      {
        this.button = button;
        this.newsObj = newsObj;
        this.id = id;
        self = self_;
      }

      internal IEnumerator steps;

      /// <summary>
      /// Runs onBannerTipsTypeEvent, the method this generator stands for, one step per call.
      /// </summary>
      public override bool MoveNext()
      {
        if (steps == null)
        {
          // Created on the first step, not in the constructor, so onBannerTipsTypeEvent begins
          // only when the coroutine is first advanced; later calls resume the same enumerator.
          steps = self.onBannerTipsTypeEvent(button, newsObj, id);
        }
        if (steps.MoveNext())
        {
          // Values that are not a Coroutine are passed on as null, which Unity treats as waiting
          // one frame.
          return Yield(2, steps.Current as Coroutine);
        }
        YieldDefault(1);
        return false;
      }
    }
  }

  /// <summary>
  /// Runs three steps in order: fetch news, play the button transition, then build the info window.
  /// </summary>
  [Serializable]
  internal sealed class InfoWindowCoroutine : Boo.Lang.GenericGenerator<Coroutine>
  {
    internal GameObject button;

    internal Dictionary<string, object> newsObj;

    internal int index;

    internal UIControlScript self;

    public InfoWindowCoroutine(GameObject button, Dictionary<string, object> newsObj, int index, UIControlScript self_)
    {
      this.button = button;
      this.newsObj = newsObj;
      this.index = index;
      self = self_;
    }

    public override IEnumerator<Coroutine> GetEnumerator()
    {
      return new InfoWindowEnumerator(button, newsObj, index, self);
    }

    [Serializable]
    internal sealed class InfoWindowEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
    {
      internal Transform listPanel;

      internal GameObject button;

      internal Dictionary<string, object> newsObj;

      internal int index;

      internal UIControlScript self;

      public InfoWindowEnumerator(GameObject button, Dictionary<string, object> newsObj, int index, UIControlScript self_)
      {
        this.button = button;
        this.newsObj = newsObj;
        this.index = index;
        self = self_;
      }

      public override bool MoveNext()
      {
        switch (_state)
        {
          case 1:
            return false;

          case 2:
            // Reached only after sendGetNews has finished.
            return Yield(3, self.StartCoroutine_Auto(button.gameObject.GetComponent<transitionButtonScript>().doTransition()));

          case 3:
            // Word "161" from languageControlScript becomes the header title.
            self.otherPanel.transform.Find("otherHeaderPanel/titleLabel").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("161");
            listPanel = self.otherPanel.transform.Find("otherInfoPanel/otherInfoListPanel").transform;
            // makeInfoWindow2 is started but not yielded, so this coroutine finishes at once while
            // the window is still being filled.
            self.StartCoroutine_Auto(self.gameObject.GetComponent<windowGeneratorScript>().makeInfoWindow2(listPanel, listPanel.transform.Find("Camera").gameObject.GetComponent<UIDraggableCamera>(), newsObj, index, false));
            YieldDefault(1);
            return false;

          default:
            // First step: waits for the news request before anything on screen changes.
            return Yield(2, self.StartCoroutine_Auto(self.gameObject.GetComponent<dataControlScript>().sendGetNews()));
        }
      }
    }
  }

  [Serializable]
  internal sealed partial class OnInternalLinkBannerGenerator : Boo.Lang.GenericGenerator<object>
  {
    internal GameObject button;

    internal UIControlScript self;

    /// <summary>
    /// Captures the button and the owning script, so each GetEnumerator call can hand them to a new
    /// enumerator.
    /// </summary>
    public OnInternalLinkBannerGenerator(GameObject button, UIControlScript self_)
    {
      this.button = button;
      self = self_;
    }

    public override IEnumerator<object> GetEnumerator()
    {
      return new OnInternalLinkBannerEnumerator(button, self);
    }

    [Serializable]
    internal sealed partial class OnInternalLinkBannerEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, IEnumerator
    {
      internal GameObject button;

      /// <summary>
      /// Holds the UIControlScript passed in as self_.
      /// </summary>
      internal UIControlScript owner;

      public OnInternalLinkBannerEnumerator(GameObject button, UIControlScript self_)
      {
        this.button = button;
        owner = self_;
      }
    }
  }
}
