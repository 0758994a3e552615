/*
 * Each frame, keeps two particles under stand/standParticle in step with this object's x scale: it
 * copies the x scale, moves them in z and turns them about y in proportion to how far the scale is
 * below 1, and shows them only at full scale.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class rotateParticleScript : MonoBehaviour{

	public float speed = 2;
	public float old;
	
	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so this loops for the object's whole life;
	/// the stand/standParticle check lets it idle while that child is missing.
	/// </summary>
	public virtual IEnumerator Start () {
		while(true){
		
		if(this.transform.Find("stand/standParticle"))
		{
			// With x scale 0.5, z becomes -1+0.5 = -0.5 and the y angle becomes 45; at scale 1, z
			// is -1 and the angle is 0.
			this.transform.Find("stand/standParticle/particle1").transform.localPosition =
				new Vector3(this.transform.Find("stand/standParticle/particle1").transform.localPosition.x,
							this.transform.Find("stand/standParticle/particle1").transform.localPosition.y,
							-1+(1-this.transform.localScale.x));
				
			this.transform.Find("stand/standParticle/particle1").transform.localScale =
				new Vector3(this.transform.localScale.x,
							this.transform.Find("stand/standParticle/particle1").transform.localScale.y,
							this.transform.Find("stand/standParticle/particle1").transform.localScale.z);
			
			this.transform.Find("stand/standParticle/particle1").transform.eulerAngles =
				new Vector3(this.transform.Find("stand/standParticle/particle1").transform.eulerAngles.x,
							(1-this.transform.localScale.x)*90,
							this.transform.Find("stand/standParticle/particle1").transform.eulerAngles.z);
			
			this.transform.Find("stand/standParticle/particle2").transform.localPosition =
				new Vector3(this.transform.Find("stand/standParticle/particle2").transform.localPosition.x,
							this.transform.Find("stand/standParticle/particle2").transform.localPosition.y,
							-1+(1-this.transform.localScale.x));
				
			this.transform.Find("stand/standParticle/particle2").transform.localScale =
				new Vector3(this.transform.localScale.x,
							this.transform.Find("stand/standParticle/particle2").transform.localScale.y,
							this.transform.Find("stand/standParticle/particle2").transform.localScale.z);
			
			this.transform.Find("stand/standParticle/particle2").transform.eulerAngles =
				new Vector3(this.transform.Find("stand/standParticle/particle2").transform.eulerAngles.x,
							(1-this.transform.localScale.x)*90,
							this.transform.Find("stand/standParticle/particle2").transform.eulerAngles.z);
				
			// Below full scale both particles are hidden, though their transforms are still
			// updated.
			if(this.transform.localScale.x >= 1)
			{
				this.transform.Find("stand/standParticle/particle2").gameObject.SetActive(true);
				this.transform.Find("stand/standParticle/particle1").gameObject.SetActive(true);
			}
			else
			{
				this.transform.Find("stand/standParticle/particle2").gameObject.SetActive(false);
				this.transform.Find("stand/standParticle/particle1").gameObject.SetActive(false);
			}
		}
		yield return null;
		}	
	}
}
