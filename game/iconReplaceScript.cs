/*
 * Cycles an icon sprite through a comma-separated list of parameter values, advancing one value
 * per second. Update accumulates deltaTime, and once the timer passes one second it sets the
 * sprite under animPanel/iconPanel/icon. It also starts
 * widgetControlScript.comboParamSpriteReplace with the same value. setParamStr supplies the list
 * and restarts at its first entry; while no list is set, that coroutine is started with "99" on
 * every frame.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class iconReplaceScript : UnityEngine.MonoBehaviour
{
    private string param;
    private float timer;
    private int index;

    public UnityEngine.GameObject gameController;

    public virtual void Start()
    {
        this.timer = 0;
        // Requires a scene object named gameController carrying a widgetControlScript, which
        // Update uses without looking it up again.
        this.gameController = UnityEngine.GameObject.Find("gameController").gameObject;
    }

    public virtual void Update()
    {
        this.timer += UnityEngine.Time.deltaTime;

        if (this.param != null && !(this.timer <= 1))
        {
            string[] paramParts = this.param.Split(new char[] { char.Parse(",") });

            // Values under 10 get a padded prefix, so "3" becomes "param_03" while "12" becomes
            // "param_12".
            if (UnityBuiltins.parseInt(paramParts[this.index].ToString()) < 10)
            {
                ((UISprite)((UnityEngine.Component)((UnityEngine.Component)this).gameObject.transform
                    .Find("animPanel/iconPanel/icon")).gameObject
                    .GetComponent(typeof(UISprite))).spriteName =
                    Boo.Lang.Runtime.RuntimeServices.op_Addition("param_0", paramParts[this.index]);
            }
            else
            {
                ((UISprite)((UnityEngine.Component)((UnityEngine.Component)this).gameObject.transform
                    .Find("animPanel/iconPanel/icon")).gameObject
                    .GetComponent(typeof(UISprite))).spriteName =
                    Boo.Lang.Runtime.RuntimeServices.op_Addition("param_", paramParts[this.index]);
            }

            StartCoroutine(((widgetControlScript)this.gameController.gameObject
                .GetComponent(typeof(widgetControlScript)))
                .comboParamSpriteReplace(paramParts[this.index],
                    ((UnityEngine.Component)((UnityEngine.Component)this).gameObject.transform
                        .Find("animPanel/iconPanel/icon")).gameObject));

            // The index wraps to the first entry after the last one; with three parts it runs 0,
            // 1, 2, 0.
            this.index++;
            if (this.index >= System.Linq.Enumerable.Count(paramParts)) this.index = 0;

            this.timer = 0;
        }

        if (this.param == null)
        {
            StartCoroutine(
                ((widgetControlScript)this.gameController.gameObject
                    .GetComponent(typeof(widgetControlScript)))
                .comboParamSpriteReplace("99",
                    ((UnityEngine.Component)((UnityEngine.Component)this).gameObject.transform
                        .Find("animPanel/iconPanel/icon")).gameObject));
        }
    }

    /// <summary>
    /// The timer is not reset here, so the first entry appears as soon as the running timer passes
    /// one second.
    /// </summary>
    public virtual void setParamStr(string p)
    {
        this.param = p;
        this.index = 0;
    }

    public virtual void Main()
    {
    }
}
