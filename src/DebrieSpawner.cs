/*
 * Scatters debris pieces around its position in Start, then removes itself after 0.1 s. Each of
 * the Num loop passes picks a prefab by index through Deb and rolls ram. Only ram 0 spawns a
 * piece, so about half the passes produce debris normally and about a third when IsHit is set. Hit
 * debris is aimed around EuAngle, has trails sized by forc and is tinted by colorSet. Other debris
 * flies in any direction, with no trail, and is black.
 */
using UnityEngine;

public class DebrieSpawner : MonoBehaviour {

	public Vector3 tar;
	public Vector3 pos;
	public float distance;

	public int Num = 10;

	public GameObject debries_1;
	public GameObject debries_2;
	public GameObject debries_3;
	public GameObject debries_4;
	public GameObject debries_5;
	public GameObject debries_6;
	public GameObject debries_7;
	public GameObject debries_8;
	public GameObject debries_9;
	public GameObject debries_10;

	public int ram;

	public int i;
	public float scal;

	public GameObject debries;

	public bool IsHit;

	public float R;
	public float G;
	public float B;

	public string ColorType;

	public Vector3 EuAngle;

	public float forc;

	// Use this for initialization
	void Start () {


		i = 1;

		// i is shared with Deb, which reads it to choose the prefab, so it must hold the current
		// pass before each Deb call.
		while(i <= Num){

			if(!IsHit){
				// Random.Range with ints excludes the upper bound, so ram is 0 or 1 here and 0, 1
				// or 2 when hit.
				ram = Random.Range(0,2);}
			else{
				ram = Random.Range(0,3);
			}

			Deb();
		
			if(ram == 0){
				
				// Each piece starts up to 0.05 off on each axis, at a fixed z of 0.15, with the
				// prefab's rotation.
				GameObject Clone = (GameObject)Instantiate(debries, new Vector3(transform.position.x + Random.Range(-0.05f, 0.05f), transform.position.y + Random.Range(-0.05f, 0.05f), 0.15f), debries.transform.rotation);
				scal = Random.Range(0.05f, 0.12f);


				if(IsHit){
				Clone.transform.eulerAngles = EuAngle + new Vector3(0f, 0f, Random.Range(-120, 120));
				Clone.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.down * Random.Range(forc/2f, forc));

				// Trail width scales with forc and uses a larger factor from 110 up. For example,
				// forc 100 gives 0.014 to 0.06, and forc 120 gives about 0.029 to 0.126.
				if(forc < 110){Clone.GetComponent<TrailRenderer>().startWidth = Random.Range(0.000175f, 0.00075f) * forc * 0.8f;}
				else{Clone.GetComponent<TrailRenderer>().startWidth = Random.Range(0.000175f, 0.00075f) * forc * 1.4f;}

				Clone.GetComponent<TrailRenderer>().time = Random.Range(0.045f, 0.135f);

				// colorSet fills R, G and B, and these are applied to this piece further down.
				colorSet();
				// Hit pieces come out at half size, 0.025 to 0.06.
				scal = scal/2f;
				}
				else{
				Clone.transform.eulerAngles = new Vector3(0f, 0f, Random.Range(0, 360));
				Clone.GetComponent<Rigidbody2D>().AddRelativeForce(Vector3.down * Random.Range(forc/2f, forc));
					Clone.GetComponent<TrailRenderer>().enabled = false;
					Clone.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.1f, 0.1f);}

				Clone.transform.localScale = new Vector3(scal, scal, scal);

				
				// For pieces that were not hit, scal is reused as a zero grey level, which makes
				// the sprite opaque black.
				if(!IsHit){
				scal = 0;
				Clone.GetComponent<SpriteRenderer>().color = new Color(scal, scal, scal, 1f);
				}
				else{
					Clone.GetComponent<SpriteRenderer>().color = new Color(R, G, B);
					scal = Random.Range(0f, 0.3f);}

			}
			i++;
			
		}

		Destroy(gameObject,0.1f);
	}

	/// <summary>
	/// Indices cycle through the ten prefabs every ten passes, up to i of 30; for example, i of 13
	/// picks debries_3. Past 30, debries keeps the last prefab chosen.
	/// </summary>
	void Deb () {
		if(i == 1 || i == 11 || i == 21){debries = debries_1;}
		if(i == 2 || i == 12 || i == 22){debries = debries_2;}
		if(i == 3 || i == 13 || i == 23){debries = debries_3;}
		if(i == 4 || i == 14 || i == 24){debries = debries_4;}
		if(i == 5 || i == 15 || i == 25){debries = debries_5;}
		if(i == 6 || i == 16 || i == 26){debries = debries_6;}
		if(i == 7 || i == 17 || i == 27){debries = debries_7;}
		if(i == 8 || i == 18 || i == 28){debries = debries_8;}
		if(i == 9 || i == 19 || i == 29){debries = debries_9;}
		if(i == 10 || i == 20 || i == 30){debries = debries_10;}
		if(i == 0){ram = 0;}
	}

	void colorSet () {
		// Each colour type derives the other channels from one random channel. For example, red
		// with R 0.8 and an offset of 0.3 gives G = B = 0.5. An unknown type keeps the previous R,
		// G and B.
		if(ColorType == "red") {
			R = Random.Range(0.2f, 0.9f); 
			G = R - Random.Range(0.2f, 0.6f); 
			B = G;
		}
		if(ColorType == "blue") {
			B = Random.Range(0.2f, 0.9f); 
			R = B - Random.Range(0.2f, 0.6f); 
			G = R + 0.2f;
		}
		if(ColorType == "green") {
			G = Random.Range(0.2f, 0.5f); 
			R = G - Random.Range(0.2f, 0.6f); 
			B = R - 0.2f;
		}
		if(ColorType == "purple") {
			R = Random.Range(0.2f, 0.7f); 
			G = Random.Range(0.0f, 0.3f); 
			B = R;
		}
		if(ColorType == "others") {
			R = Random.Range(0f, 0.15f); 
			G = Random.Range(0f, 0.15f); 
			B = Random.Range(0f, 0.15f);
		}
	}
}
