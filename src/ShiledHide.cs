/*
 * Shapes a shield sprite under an enemy. The common kind starts at scale 0.1 and grows 10% per
 * frame up to 3 while the parent Enemy1 lives. After death it shrinks from the authored scale by
 * 10% per frame. While alive it marks Enemy1s inside it as hidden. The IstypeOne kind takes its
 * alpha from the parent EnemyAround and sets that component's IsHide when distance is within
 * Range.
 */
using UnityEngine;

public class ShiledHide : MonoBehaviour {

	public float S;
	public float S1;

	public bool IstypeOne;
	// Use this for initialization
	void Start () {
		S = transform.localScale.x;
		// S keeps the authored scale for the shrink on death; growth starts from 0.1. The IstypeOne
		// shield does not grow, so it keeps the authored scale.
		if (!IstypeOne) {
			transform.localScale = new Vector3 (0.1f, 0.1f, 0.1f);
		}
		S1 = transform.localScale.x;
	}
	
	void Update () {
		if (!IstypeOne) {
			if(GetComponentInParent<Enemy1>().Life <= 0){
				GetComponent<SpriteRenderer>().enabled = true;
				transform.localScale = new Vector3(S, S, S);
				S = S - S/10;
			}else{
				transform.localScale = new Vector3(S1, S1, S1);
				// The scale is applied before growing, so it lags one step: from 0.1 it reaches
				// the cap of 3 after about 36 frames.
				S1 = S1 * 1.1f;
				if (S1 >= 3.0f) {
					S1 = 3.0f;		
				}
			}
		} else {
			GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GetComponentInParent<EnemyAround>().Alph); 
			if(GetComponentInParent<EnemyAround>().distance <= GetComponentInParent<EnemyAround>().Range){
				GetComponentInParent<EnemyAround>().IsHide = true;
			}else{
				GetComponentInParent<EnemyAround>().IsHide = false;
			}
		}
	}

	public void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "enemy" && other.GetComponent<Enemy1> () != null && !IstypeOne) {
			other.GetComponent<Enemy1>().IsHide = true;
		}

		if(other.gameObject.tag == "bullet" && !IstypeOne) {
			if(other.GetComponent<bulletProbe>() == null)	{
				if(other.GetComponent<Bullet>().Btype == "FR") {
					GetComponentInParent<Enemy1>().Life = GetComponentInParent<Enemy1>().Life;
				}else if(other.GetComponent<Bullet>().Btype == "SG") {
					GetComponentInParent<Enemy1>().Life = GetComponentInParent<Enemy1>().Life;
				}else {
					// Non-probe bullets of any type other than FR and SG raise the parent's Life
					// by their Da.
					GetComponentInParent<Enemy1>().Life = GetComponentInParent<Enemy1>().Life + other.GetComponent<Bullet>().Da;
				}
			}	else	{
				GetComponentInParent<Enemy1>().Life = GetComponentInParent<Enemy1>().Life;
			}
		}
	}

	public void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.tag == "enemy" && other.GetComponent<Enemy1> () != null && !IstypeOne) {
			// Leaving the shield clears the Enemy1's hidden mark.
			other.GetComponent<Enemy1>().IsHide = false;
		}
	}
}
