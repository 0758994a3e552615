/*
 * Runs a looping two-second blink on a rank row once SetAnswerType has chosen a style.
 * SetAnswerType stores the type, tints the answer_title and numberOne labels for types 1 and 2,
 * and sets start, which Update checks each frame. For types 1 and 2, Update shows the "you" sprite
 * for the first second and numberOne for the second. Type 3 instead alternates the sprite and
 * title color between two states while numberOne stays hidden.
 */
using System;
using UnityEngine;
[Serializable]
public class RankAnimReplace : MonoBehaviour
{
	public int type;
	public GameObject targets;
	/// <summary>
	/// False by default, so Update does nothing until SetAnswerType is called.
	/// </summary>
	public bool start;
	/// <summary>
	/// Seconds into the current two-second cycle; SetAnswerType does not reset it, so calling it
	/// again continues from the current phase.
	/// </summary>
	public float timer;
	public virtual void SetAnswerType(int answerType)
	{
		this.type = answerType;
		// Type 1 uses the yellow-green title color and type 2 the red one; numberOne gets the same
		// hue at roughly half alpha. Type 3 and other values leave the colors unchanged.
		if (answerType == 1)
		{
			((UILabel)((GameObject)this.transform.Find("answer_title").gameObject).GetComponent(typeof(UILabel))).color = new UnityEngine.Color(0.8f, 0.92f, 0.21f, 1f);
			((UILabel)((GameObject)this.transform.Find("numberOne").gameObject).GetComponent(typeof(UILabel))).color = new UnityEngine.Color(0.8f, 0.92f, 0.21f, 0.55f);
		}
		else
		{
			if (answerType == 2)
			{
				((UILabel)((GameObject)this.transform.Find("answer_title").gameObject).GetComponent(typeof(UILabel))).color = new UnityEngine.Color(0.83f, 0.22f, 0.22f, 1f);
				((UILabel)((GameObject)this.transform.Find("numberOne").gameObject).GetComponent(typeof(UILabel))).color = new UnityEngine.Color(0.83f, 0.22f, 0.22f, 0.5f);
			}
		}
		// Set for every type, but Update animates only types 1, 2 and 3.
		this.start = true;
	}
	public virtual void Update()
	{
		if (this.start)
		{
			if (this.type == 1)
			{
				this.timer += UnityEngine.Time.deltaTime;
				// The first second shows the "you" sprite with the "You Icon" name and hides
				// numberOne.
				if (this.timer >= 0f && this.timer < 1f)
				{
					((UISprite)((GameObject)this.transform.Find("you").gameObject).GetComponent(typeof(UISprite))).spriteName = "You Icon";
					((UISprite)((GameObject)this.transform.Find("you").gameObject).GetComponent(typeof(UISprite))).MakePixelPerfect();
					((GameObject)this.transform.Find("you").gameObject).SetActive(true);
					((GameObject)this.transform.Find("numberOne").gameObject).SetActive(false);
				}
				else
				{
					if (this.timer >= 1f && this.timer < 2f)
					{
						((GameObject)this.transform.Find("you").gameObject).SetActive(false);
						((GameObject)this.transform.Find("numberOne").gameObject).SetActive(true);
					}
					else
					{
						// On the frame where timer reaches 2 it only resets to 0; the next frame
						// starts a new cycle at that frame's deltaTime.
						if (this.timer >= 2f)
						{
							this.timer = 0;
						}
					}
				}
			}
			else
			{
				if (this.type == 2)
				{
					this.timer += UnityEngine.Time.deltaTime;
					// Same cycle as type 1, but the "you" sprite shows "Answer icon".
					if (this.timer >= 0f && this.timer < 1f)
					{
						((UISprite)((GameObject)this.transform.Find("you").gameObject).GetComponent(typeof(UISprite))).spriteName = "Answer icon";
						((UISprite)((GameObject)this.transform.Find("you").gameObject).GetComponent(typeof(UISprite))).MakePixelPerfect();
						((GameObject)this.transform.Find("you").gameObject).SetActive(true);
						((GameObject)this.transform.Find("numberOne").gameObject).SetActive(false);
					}
					else
					{
						if (this.timer >= 1f && this.timer < 2f)
						{
							((GameObject)this.transform.Find("you").gameObject).SetActive(false);
							((GameObject)this.transform.Find("numberOne").gameObject).SetActive(true);
						}
						else
						{
							if (this.timer >= 2f)
							{
								this.timer = 0;
							}
						}
					}
				}
				else
				{
					if (this.type == 3)
					{
						this.timer += UnityEngine.Time.deltaTime;
						// Type 3 never shows numberOne. The first second pairs "You Icon" with the
						// yellow-green title, and the second second pairs "Answer icon" with the
						// red title.
						if (this.timer >= 0f && this.timer < 1f)
						{
							((UILabel)((GameObject)this.transform.Find("answer_title").gameObject).GetComponent(typeof(UILabel))).color = new UnityEngine.Color(0.8f, 0.92f, 0.21f, 1f);
							((UISprite)((GameObject)this.transform.Find("you").gameObject).GetComponent(typeof(UISprite))).spriteName = "You Icon";
							((UISprite)((GameObject)this.transform.Find("you").gameObject).GetComponent(typeof(UISprite))).MakePixelPerfect();
							((GameObject)this.transform.Find("you").gameObject).SetActive(true);
							((GameObject)this.transform.Find("numberOne").gameObject).SetActive(false);
						}
						else
						{
							if (this.timer >= 1f && this.timer < 2f)
							{
								((UILabel)((GameObject)this.transform.Find("answer_title").gameObject).GetComponent(typeof(UILabel))).color = new UnityEngine.Color(0.83f, 0.22f, 0.22f, 1f);
								((UISprite)((GameObject)this.transform.Find("you").gameObject).GetComponent(typeof(UISprite))).spriteName = "Answer icon";
								((UISprite)((GameObject)this.transform.Find("you").gameObject).GetComponent(typeof(UISprite))).MakePixelPerfect();
								((GameObject)this.transform.Find("you").gameObject).SetActive(true);
								((GameObject)this.transform.Find("numberOne").gameObject).SetActive(false);
							}
							else
							{
								if (this.timer >= 2f)
								{
									this.timer = 0;
								}
							}
						}
					}
				}
			}
		}
	}
	public virtual void Main()
	{
	}
}
