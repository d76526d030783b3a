/*
 * Drives the look of an enemy's sprite from the state of the enemy script on its parent, chosen by
 * the numeric type set in the inspector. Each frame the matching branch reads that parent's fire
 * timer, light flag, damage flag and health ratio. It then starts the right tk2d animation clip
 * and tints the sprite. tempA and tempB work as one-shot latches, so a light on/off switch plays
 * its clip once per change and not every frame. Type 100 also blinks and resizes a child "Sphere"
 * mesh from the parent spawner's respawn progress.
 */
using UnityEngine;

public class EnemyAnimation : MonoBehaviour {

	/// <summary>
	/// Selects which branch of Update runs and which parent component is read: 0–4, 11, 13, 14 and
	/// 21 use Enemy1; 6, 8 and 9 use EnemyAround; 7 uses EnemyExplosion; 100 uses spawner. Any
	/// other value leaves the sprite untouched.
	/// </summary>
	public float type;
	public bool tempA;
	public bool tempB;
		/// <summary>
		/// Countdown in seconds for the type-100 sphere blink, reloaded to 0.8 each time it runs
		/// out.
		/// </summary>
		public float T;

	// Use this for initialization
	void Start () {
		// Both latches start armed, so the first light state seen by types 6, 8 and 9 plays its
		// clip at once.
		tempB = true;
		tempA = true;
	}
	
	// Update is called once per frame
	void Update () {


		if (type == 0)
		{
			// Plays "E0" on every frame the parent's fire timer has run out. tempA stays true here
			// because only the branches for types 6–9 clear it.
			if(GetComponentInParent<Enemy1>().RaTimerF <= 0 && tempA)
			{
				GetComponent<tk2dSpriteAnimator>().Play("E0");
			}
			
			if(GetComponentInParent<Enemy1>().IsDamagetemp)
			{
				// Pure red overrides the health tint while the parent's short damage flash flag is
				// set.
				transform.GetComponent<tk2dSprite>().color = new Color(1,0,0,1);
			}
			else
			{
				// Tints by remaining health using Ct (life over starting life, 0..1). At Ct 1 the
				// tint is white. At Ct 0.25, sqrt is 0.5, giving (0.75, 0.5, 0.5). At Ct 0 it
				// gives (0.5, 0, 0). Red stays at 0.5 or above, so the sprite reddens as it
				// weakens.
				transform.GetComponent<tk2dSprite>().color = new Color(0.5f+Mathf.Sqrt(GetComponentInParent<Enemy1>().Ct)*0.5f,
				                                                       Mathf.Sqrt(GetComponentInParent<Enemy1>().Ct),
				                                                       Mathf.Sqrt(GetComponentInParent<Enemy1>().Ct),1);

			}
		}
		if (type == 1 || type == 11)
		{
			if(GetComponentInParent<Enemy1>().RaTimerF <= 0 && tempA)
			{
				GetComponent<tk2dSpriteAnimator>().Play("E1");
			}
			
			if(GetComponentInParent<Enemy1>().IsDamagetemp)
			{
				transform.GetComponent<tk2dSprite>().color = new Color(1,0,0,1);
			}
			else
			{
				transform.GetComponent<tk2dSprite>().color = new Color(0.5f+Mathf.Sqrt(GetComponentInParent<Enemy1>().Ct)*0.5f,
				                                                       Mathf.Sqrt(GetComponentInParent<Enemy1>().Ct),
				                                                       Mathf.Sqrt(GetComponentInParent<Enemy1>().Ct),1);
				
			}
		}
		if (type == 3 || type == 13)
		{
			if(GetComponentInParent<Enemy1>().RaTimerF <= 0 && tempA)
			{
				GetComponent<tk2dSpriteAnimator>().Play("E3");
			}
			
			if(GetComponentInParent<Enemy1>().IsDamagetemp)
			{
				transform.GetComponent<tk2dSprite>().color = new Color(1,0,0,1);
			}
			else
			{
				transform.GetComponent<tk2dSprite>().color = new Color(0.5f+Mathf.Sqrt(GetComponentInParent<Enemy1>().Ct)*0.5f,
				                                                       Mathf.Sqrt(GetComponentInParent<Enemy1>().Ct),
				                                                       Mathf.Sqrt(GetComponentInParent<Enemy1>().Ct),1);
				
			}
		}
		if (type == 4 || type == 14)
		{
			if(GetComponentInParent<Enemy1>().RaTimerF <= 0 && tempA)
			{
				GetComponent<tk2dSpriteAnimator>().Play("E4");
			}
			
			if(GetComponentInParent<Enemy1>().IsDamagetemp)
			{
				transform.GetComponent<tk2dSprite>().color = new Color(1,0,0,1);
			}
			else
			{
				transform.GetComponent<tk2dSprite>().color = new Color(0.5f+Mathf.Sqrt(GetComponentInParent<Enemy1>().Ct)*0.5f,
				                                                       Mathf.Sqrt(GetComponentInParent<Enemy1>().Ct),
				                                                       Mathf.Sqrt(GetComponentInParent<Enemy1>().Ct),1);
				
			}
		}



		if (type == 6)
		{
			// Latch pair: entering the lit state plays "E6A" once and arms tempB, and leaving it
			// plays "E6B" once and re-arms tempA. Without the latches, Play would restart the clip
			// every frame.
			if(GetComponentInParent<EnemyAround>().LightOn)
			{
				if(tempA)
				{
					GetComponent<tk2dSpriteAnimator>().Play("E6A");
					tempA = false;
					tempB = true;
				}
			}
			else
			{
				if(tempB)
				{
					GetComponent<tk2dSpriteAnimator>().Play("E6B");
					tempB = false;
					tempA = true;
				}
			}
			if(GetComponentInParent<EnemyAround>().IsDamagetemp)
			{
				transform.GetComponent<tk2dSprite>().color = new Color(1,0,0,1);
			}
			else
			{
				transform.GetComponent<tk2dSprite>().color = new Color(0.5f+Mathf.Sqrt(GetComponentInParent<EnemyAround>().Ct)*0.5f,
				                                                       Mathf.Sqrt(GetComponentInParent<EnemyAround>().Ct),
				                                                       Mathf.Sqrt(GetComponentInParent<EnemyAround>().Ct),1);
				
			}
		}


		if (type == 7)
		{
			// tempA is never re-armed in this branch, so "E7" plays only the first time the
			// parent's light comes on.
			if(GetComponentInParent<EnemyExplosion>().LightOn)
			{
				if(tempA)
				{
					GetComponent<tk2dSpriteAnimator>().Play("E7");
					tempA = false;
				}
			}
			if(GetComponentInParent<EnemyExplosion>().IsDamagetemp)
			{
				transform.GetComponent<tk2dSprite>().color = new Color(1,0,0,1);
			}
			else
			{
				transform.GetComponent<tk2dSprite>().color = new Color(0.5f+Mathf.Sqrt(GetComponentInParent<EnemyExplosion>().Ct)*0.5f,
				                                                       Mathf.Sqrt(GetComponentInParent<EnemyExplosion>().Ct),
				                                                       Mathf.Sqrt(GetComponentInParent<EnemyExplosion>().Ct),1);
				
			}
		}

		if (type == 8)
		{
			if(GetComponentInParent<EnemyAround>().LightOn)
			{
				if(tempA)
				{
					GetComponent<tk2dSpriteAnimator>().Play("E8A");
					tempA = false;
					tempB = true;
				}
			}
			else
			{
				if(tempB)
				{
					GetComponent<tk2dSpriteAnimator>().Play("E8B");
					tempB = false;
					tempA = true;
				}
			}
			// Checked after the light latch, so in a frame where the fire timer is spent, "E8C"
			// replaces any clip the latch just started.
			if(GetComponentInParent<EnemyAround>().RaTimerF <= 0)
			{
				GetComponent<tk2dSpriteAnimator>().Play("E8C");
			}
			
			if(GetComponentInParent<EnemyAround>().IsDamagetemp)
			{
				transform.GetComponent<tk2dSprite>().color = new Color(1,0,0,1);
			}
			else
			{
				transform.GetComponent<tk2dSprite>().color = new Color(0.5f+Mathf.Sqrt(GetComponentInParent<EnemyAround>().Ct)*0.5f,
				                                                       Mathf.Sqrt(GetComponentInParent<EnemyAround>().Ct),
				                                                       Mathf.Sqrt(GetComponentInParent<EnemyAround>().Ct),1);
				
			}
		}
		if (type == 9)
		{
			if(GetComponentInParent<EnemyAround>().LightOn)
			{
				if(tempA)
				{
					GetComponent<tk2dSpriteAnimator>().Play("E9A");
					tempA = false;
					tempB = true;
				}
			}
			else
			{
				if(tempB)
				{
					GetComponent<tk2dSpriteAnimator>().Play("E9B");
					tempB = false;
					tempA = true;
				}
			}
			if(GetComponentInParent<EnemyAround>().RaTimerF <= 0)
			{
				GetComponent<tk2dSpriteAnimator>().Play("E9C");
			}
			
			if(GetComponentInParent<EnemyAround>().IsDamagetemp)
			{
				transform.GetComponent<tk2dSprite>().color = new Color(1,0,0,1);
			}
			else
			{
				transform.GetComponent<tk2dSprite>().color = new Color(0.5f+Mathf.Sqrt(GetComponentInParent<EnemyAround>().Ct)*0.5f,
				                                                       Mathf.Sqrt(GetComponentInParent<EnemyAround>().Ct),
				                                                       Mathf.Sqrt(GetComponentInParent<EnemyAround>().Ct),1);
				
			}
		}

		if (type == 21)
		{
			if(GetComponentInParent<Enemy1>().RaTimerF <= 0 && tempA)
			{
				GetComponent<tk2dSpriteAnimator>().Play("EC1");
			}
			
			if(GetComponentInParent<Enemy1>().IsDamagetemp)
			{
				transform.GetComponent<tk2dSprite>().color = new Color(1,0,0,1);
			}
			else
			{
				transform.GetComponent<tk2dSprite>().color = new Color(0.5f+Mathf.Sqrt(GetComponentInParent<Enemy1>().Ct)*0.5f,
				                                                       Mathf.Sqrt(GetComponentInParent<Enemy1>().Ct),
				                                                       Mathf.Sqrt(GetComponentInParent<Enemy1>().Ct),1);
				
			}
		}




		// Type 100 reads health and damage from the parent spawner instead of an enemy script.
		if (type == 100)
		{
			if(GetComponentInParent<spawner>().IsDamagetemp)
			{
				transform.GetComponent<tk2dSprite>().color = new Color(1,0,0,1);
			}
			else
			{
				transform.GetComponent<tk2dSprite>().color = new Color(0.5f+Mathf.Sqrt(GetComponentInParent<spawner>().Ct)*0.5f,
				                                                       Mathf.Sqrt(GetComponentInParent<spawner>().Ct),
				                                                       Mathf.Sqrt(GetComponentInParent<spawner>().Ct),1);
				
			}
			
			
			// "JD" is requested every frame, with no latch or timer around it.
			GetComponent<tk2dSpriteAnimator>().Play("JD");
			// Toggles the sphere's visibility every 0.8 s to make it blink.
			if(T <= 0)
			{
				T = 0.8f;
				transform.FindChild("Sphere").GetComponent<MeshRenderer>().enabled = !transform.FindChild("Sphere").GetComponent<MeshRenderer>().enabled;
				
			}
			T = T - Time.deltaTime;
			// During the last tenth of the respawn cycle, for example RF ≥ 9 when respawnT is 10,
			// the sphere is forced visible at 0.25 scale. This runs after the blink toggle, so it
			// wins in that frame. Otherwise the sphere blinks at 0.1 scale.
			if(GetComponentInParent<spawner>().RF >= GetComponentInParent<spawner>().respawnT*0.9f)
			{
				transform.FindChild("Sphere").GetComponent<MeshRenderer>().enabled = true;
				transform.FindChild("Sphere").transform.localScale 
					= new Vector3(0.25f,0.25f,0.25f);
			}
			else
			{
				transform.FindChild("Sphere").transform.localScale 
					= new Vector3(0.1f,0.1f,0.1f);
			}
			
		}

	}
	


}
