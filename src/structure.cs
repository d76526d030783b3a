/*
 * Randomly shows or hides a sprite with its collider. Start turns it on with a 4-in-10 chance and
 * picks a random sprite from text. Update then applies the sprite and collider, or clears both,
 * every frame.
 */
using UnityEngine;

public class structure : MonoBehaviour {

public Sprite[] text;

public int i;
public int k;

public bool IsOn=true;

	// Use this for initialization
	void Start () {

		i=Random.Range(0,10);
		
        // i runs 0–9, so values 0–3 switch it on.
        if (i < 4) 
        {         
            IsOn = true;

        }
        else
        { 
            IsOn = false;
        }

        k = Random.Range(0, text.Length);


	}
	
	// Update is called once per frame
	void Update () {
	
		if(IsOn==false)
		{
			GetComponent<SpriteRenderer>().sprite = null;
			GetComponent<BoxCollider2D>().enabled = false;
		}
		else
		{
		    GetComponent<SpriteRenderer>().sprite=text[k];
			GetComponent<BoxCollider2D>().enabled = true;
		}
	
	}
}
