/*
 * Steers a drone toward a point placed at random within 0.5 of the player and drains its Life. It
 * dies with an explosion 0.4 s after Life reaches zero, or at once when MainManager.turn is set.
 * When activated it takes the tag "play", turns toward the target and thrusts. It leaves trace
 * objects while moving and fades its sprite toward red as Life drops. Damage comes from "bulletE"
 * contacts and from leaving an "Explosion"; each sets da and IsDamage, and the next Update applies
 * it.
 */
using UnityEngine;

public class alie : MonoBehaviour {

	public float Life;
	public float Speed;
	public float RoatateSpeed;
	public float maxspeed;
	public bool IsDamage;
	public  float da;
	public bool Isdead;
	public float L;
	public GameObject explode;
	public bool IsActivated;
	public Vector3 Target;
	public Vector3 TargetTemp;
	public Vector3 Player;
	public Vector3 Self;
	public Vector3 Towards;
	public float angleT;
	public float angleS;
	public bool temp;
	public Vector3 pos1;
	public Vector3 pos2;
	public Vector3 dis;
	public float distance;
	public GameObject Trace;
	public bool IsMoving;
	public float v;
	public bool IsLimited;
	public float RaTimer;
	public GameObject damage;
	// Use this for initialization
	void Start () {
		L=Life;
		RePoint();
		TargetTemp = Target;
	}
	
	// Update is called once per frame
	void Update () {
		if (IsLimited) {
			// A limited drone loses 1 Life per frame and drops a damage object every 0.15 s.
			Life = Life-1;
			if (RaTimer<=0) {
				GameObject damage1 = Instantiate(damage);
				damage1.transform.position = transform.position + new Vector3(0f,0f,-0.2f);
				RaTimer = 0.15f;
			}
			RaTimer-=Time.deltaTime;
		}
		v=GetComponent<Rigidbody2D>().velocity.magnitude;
		
		// Green and blue follow Life/L: at half life they are 0.5, so the sprite reddens.
		GetComponentInChildren<SpriteRenderer>().color = new Color(GetComponentInChildren<SpriteRenderer>().color.r,Life / L,Life / L,1f);
		
		// Self still holds the previous frame's position here.
		Towards= TargetTemp-Self;
		Self= transform.position;
		Player= GameObject.FindWithTag("player").transform.position;
		// Re-aims once the player is at least 1 unit from the current point.
		if ((Player-Target).magnitude>=1) {
			RePoint();
		}
		angleS = transform.eulerAngles.z;
		// Turns atan into a 0 to 360 heading. For Towards (-1, 1), atan gives -45, and the x < 0
		// case makes it 135; for (1, -1) it gives -45 + 360 = 315.
		angleT = Mathf.Atan(Towards.y/Towards.x) /Mathf.PI * 180f;
		if (Towards.x < 0) {
			angleT = 180f+angleT;
		}
		if (angleT <0) {
			angleT = 360f+ angleT;
		}
		if (IsActivated) {
			tag = "play";
			if((Self-TargetTemp).magnitude>=1){
		// DeltaAngle(angleT, angleS) is angleS - angleT wrapped to ±180. With target 90 and facing
		// 45 it is -45, so the drone rotates counterclockwise. Within 1 degree it only thrusts
		// harder.
		if (Mathf.DeltaAngle(angleT,angleS)<=-1) {
		gameObject.GetComponent<Rigidbody2D>().AddRelativeForce(2*Speed*Vector3.right);
		gameObject.transform.Rotate(Vector3.forward * RoatateSpeed,Space.World);
		}else if (Mathf.DeltaAngle(angleT,angleS)>=1) {
		gameObject.GetComponent<Rigidbody2D>().AddRelativeForce(2*Speed*Vector3.right);
		gameObject.transform.Rotate(Vector3.back * RoatateSpeed,Space.World);
		}else {
		gameObject.GetComponent<Rigidbody2D>().AddRelativeForce(3*Speed*Vector3.right);
		
		}
		if (GetComponent<Rigidbody2D>().velocity.magnitude<=0.1f) {
			gameObject.GetComponent<Rigidbody2D>().AddRelativeForce(1*Speed*Vector3.left);	
		}
		}else{
			// The steering goal TargetTemp moves to the latest Target only after arrival within 1
			// unit, or below when the two are within 0.5.
			TargetTemp=Target;
		}
		}else{
			tag="Untagged";
		}
		if ((TargetTemp- Target).magnitude<=0.5f) {
			TargetTemp=Target;
		}
		// The two positions are stored on alternate frames, so dis is the move over one frame.
		temp= !temp;
		if (temp) {
			pos1 = transform.position;
		}else{
			pos2 = transform.position;
		}
		dis = pos1-pos2;
		distance = Mathf.Sqrt(dis.x*dis.x+dis.y*dis.y);
		if (distance>=0.001f) {
			GameObject trace = Instantiate(Trace);
			trace.transform.position = transform.position + new Vector3(0f,0f,0.1f);
			trace.transform.rotation = transform.rotation;
			IsMoving = true;
		}else{
			IsMoving = false;
		}
		if (IsDamage) {
			Life -=da;
			IsDamage=false;
		}	
		if (Life<=0f && !Isdead) {
			// Isdead makes Die run once, 0.4 s after Life first reaches 0.
			Isdead=true;
			Invoke("Die",0.4f);
		}
		if (MainManager.turn) {
			Destroy(this.gameObject);	
		}
	}
	public void Die(){
		GameObject Exp= Instantiate(explode);
		Exp.transform.position = transform.position;
		Isdead=true;
			Destroy(this.gameObject);	
	}
	private void RePoint(){
		Target=GameObject.FindWithTag("player").transform.position;
		float a = Target.x;
		float b = Target.y;
		float c = Target.z;
		Target= new Vector3(a+Random.Range(-0.5f,0.5f),b+Random.Range(-0.5f,0.5f),c);
	}

	private void OnCollisionStay2D(Collision2D other)
	{
		// Untagged colliders, such as inactive drones, are ignored.
		if (other.gameObject.tag!="Untagged") {
		RePoint();
		if (Mathf.DeltaAngle(angleT,angleS)<0) {
		gameObject.GetComponent<Rigidbody2D>().AddRelativeForce(6*Speed*Vector3.down);			
		// On any tagged contact the drone re-aims, pushes sideways and turns six times faster.
		gameObject.transform.Rotate(Vector3.forward * 6*RoatateSpeed,Space.World);
		}
		if (Mathf.DeltaAngle(angleT,angleS)>0) {
		gameObject.GetComponent<Rigidbody2D>().AddRelativeForce(6*Speed*Vector3.down);
		gameObject.transform.Rotate(Vector3.back *6* RoatateSpeed,Space.World);
		}
		if (other.gameObject.tag=="play") {
		gameObject.GetComponent<Rigidbody2D>().AddRelativeForce(2*Speed*Vector3.up);
		}
		if (other.gameObject.tag == "bulletE") {
		da = other.gameObject.GetComponent<BulletEnemy>().Da;
		IsDamage=true;
		}
		}
	}
	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag=="bulletE") {
		da = other.gameObject.GetComponent<BulletEnemy>().Da;
		IsDamage=true;
		}
	}
	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.tag=="Explosion") {
		da = other.gameObject.GetComponent<Explosion>().Da;
		IsDamage=true;
		}
	}
}
