/*
 * Fades and grows a smoke sprite in 0.05 s steps until Die destroys it after time/6 seconds. T,
 * drawn between time/3 and 3·time, sets how slowly it fades.
 */
using UnityEngine;

public class smokeCube : MonoBehaviour {

	public float time;
	public float T;
	public float alph;
	public float A;

	public float RaTimer;

	public float r;
	public float g;
	public float b;
	public float a;

	// Use this for initialization
	void Start () {

	T=Random.Range(1*time/3,9*time/3);

	alph=1;
	

	Invoke("Die",time/6);

	}
	
	// Update is called once per frame
	void Update () {


		 r=this.GetComponent<SpriteRenderer>().color.r;
		 g=this.GetComponent<SpriteRenderer>().color.g;
		 b=this.GetComponent<SpriteRenderer>().color.b;
		 a=this.GetComponent<SpriteRenderer>().color.a;
		
		 if(RaTimer<=0)
	     {
	       RaTimer=0.05f;

	       // Alpha is re-read each step, so the 4·alph−3 factor compounds. At alph 1 the scale is
	       // 0.9 and the factor is 1; the factor reaches 0 when alph falls to 0.75.
	       alph=alph-1/(T*30);
	
	       A=3*(1-0.7f*alph);

	       this.GetComponent<SpriteRenderer>().color=new Color(r,g,b,a*(4*alph-3));
	       transform.localScale = new Vector3(A, A, A);
	      }

	      RaTimer-=Time.deltaTime;

	
	}


	 void Die () 
    {
        Destroy (this.gameObject);
    }
}
