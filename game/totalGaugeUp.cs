/*
 * Displays a five-digit total and animates mirrored gauges of ten segments: Init sets the total
 * and hides every segment, startGaugeUp arms the animation, and FixedUpdate waits out startDelay,
 * then lights segments to match gaugeCurrentCount. Below ten, the count climbs to upCount, falls
 * back to zero and repeats; at ten or more, all segments and both side effects stay lit.
 */
using UnityEngine;

[System.Serializable]
public class totalGaugeUp : MonoBehaviour{
	public int totalCount;
	public GameObject[] leftGauges = new GameObject[10];
	public GameObject[] rightGauges = new GameObject[10];
	public GameObject[] leftGauges2 = new GameObject[10];
	public GameObject[] rightGauges2 = new GameObject[10];
	public GameObject rightEffect;
	public GameObject leftEffect;
	public GameObject totalCountLabel;
	
	
	public int upCount;
	public bool startFlg;
	public float startDelay = 0.5f;
	public float gaugeMaxTime = 0.5f;
	public float gaugeTimer;
	public int gaugeCurrentCount;
	public bool isUp = true;
	
	public virtual void Init(int total_count)
	{
		totalCount = total_count;
		totalCountLabelReplace();
		for(int i = 0; i < 10;i++){
			leftGauges[i].gameObject.SetActive(false);
			rightGauges[i].gameObject.SetActive(false);
			leftGauges2[i].gameObject.SetActive(false);
			rightGauges2[i].gameObject.SetActive(false);
		}
	}
	
	public virtual void totalCountUpdate(int total_count)
	{
		totalCount = total_count;
		totalCountLabelReplace();
	}
	
	/// <summary>
	/// Splits totalCount into five digits; leading zeros are wrapped in [606060]...[-] color markup
	/// so they appear gray, and overZero stops the graying after the first nonzero digit, e.g. 305
	/// gives gray 0, gray 0, then 3, 0, 5.
	/// </summary>
	public virtual void totalCountLabelReplace()
	{
		bool overZero = false;
		int totalCountTenThousandLabel = totalCount/10000;
		int totalCountRemain = totalCount%10000;
		string digit5;
		if(totalCountTenThousandLabel == 0 && overZero == false) digit5 = "[606060]"+totalCountTenThousandLabel+"[-]";
		else
		{
			digit5 = totalCountTenThousandLabel.ToString();
			overZero = true;
		}
		
		int totalCountThousandLabel = totalCountRemain/1000;
		totalCountRemain %= 1000;
		string digit4;
		if(totalCountThousandLabel == 0 && overZero == false) digit4 = "[606060]"+totalCountThousandLabel+"[-]";
		else
		{
			digit4 = totalCountThousandLabel.ToString();
			overZero = true;
		}
		
		int totalCountHundredLabel = totalCountRemain/100;
		totalCountRemain %= 100;
		string digit3;
		if(totalCountHundredLabel == 0 && overZero == false) digit3 = "[606060]"+totalCountHundredLabel+"[-]";
		else
		{
			digit3 = totalCountHundredLabel.ToString();
			overZero = true;
		}
		
		int totalCountTenLabel = totalCountRemain/10;
		totalCountRemain %= 10;
		string digit2;
		if(totalCountTenLabel == 0 && overZero == false) digit2 = "[606060]"+totalCountTenLabel+"[-]";
		else
		{
			digit2 = totalCountTenLabel.ToString();
			overZero = true;
		}
		
		int totalCountDigitLabel = totalCountRemain;
		string digit1;
		if(totalCountDigitLabel == 0 && overZero == false) digit1 = "[606060]"+totalCountDigitLabel+"[-]";
		else
		{
			digit1 = totalCountDigitLabel.ToString();
			overZero = true;
		}
		totalCountLabel.gameObject.GetComponent<UILabel>().text = digit5+digit4+digit3+digit2+digit1;
	}
	public virtual void startGaugeUp(float delay,object UpMax)
	{
		// UpMax is converted with Convert.ToInt32, so numeric values of other types are accepted;
		// gaugeCurrentCount and isUp are not reset, so a new run continues from the current
		// segment.
		upCount			= System.Convert.ToInt32(UpMax);
		gaugeTimer		= 0;
		startDelay		= delay;
		startFlg		= true;
	}
	
	public virtual void FixedUpdate()
	{
		if(startFlg)
		{
			if(startDelay <= 0){
				// Rising steps once gaugeTimer exceeds 0.002 seconds and falling once it exceeds
				// 0.02, so the gauge fills faster than it drains.
				gaugeTimer += Time.deltaTime;
				if(isUp == true && upCount < 10)
				{
					if(!(gaugeTimer <= 0.002f))
					{
						gaugeTimer = 0;
						if(upCount > gaugeCurrentCount)
						{
							gaugeCurrentCount++;
						}
						else
						{
							// On reaching upCount the direction flips; setting the count to
							// upCount also pulls down a count left above a smaller new target.
							gaugeCurrentCount = upCount;
							isUp = false;
						}
					}
				}
				else if(isUp == false)
				{
					if(upCount < 10){
						if(!(gaugeTimer <= 0.02f))
						{
							gaugeTimer = 0;
							if(0 < gaugeCurrentCount)
							{
								gaugeCurrentCount--;

							}
							else
							{
								gaugeCurrentCount = 0;
								isUp = true;
							}
						}						
					}
				}
				// At ten or more neither branch above runs, so the gauge is pinned full.
				if(upCount >= 10){
					gaugeCurrentCount = 10;
				}
				for(int i=0;i<10;i++)
				{
					if(gaugeCurrentCount > i)
					{
						leftGauges[i].gameObject.SetActive(true);
						rightGauges[i].gameObject.SetActive(true);
						leftGauges2[i].gameObject.SetActive(true);
						rightGauges2[i].gameObject.SetActive(true);
					}
					else
					{
						leftGauges[i].gameObject.SetActive(false);
						rightGauges[i].gameObject.SetActive(false);
						leftGauges2[i].gameObject.SetActive(false);
						rightGauges2[i].gameObject.SetActive(false);
					}
				}
				if(upCount >= 10){
					rightEffect.gameObject.SetActive(true);
					leftEffect.gameObject.SetActive(true);
				}else{
					rightEffect.gameObject.SetActive(false);
					leftEffect.gameObject.SetActive(false);
				}
			}else{
				startDelay -= Time.deltaTime; 
			}
		}
	}
}
