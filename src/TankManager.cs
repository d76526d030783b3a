/*
 * Sets up the player's tank for one of three chassis types when the scene starts, then keeps its
 * look, trail, camera zoom and probe colours in step with upgrade levels on every frame. Start
 * picks the type from the static TankType, falling back to DefaultTank when it is 0. It then
 * rewrites the tank's colliders, child transforms, mass and movement values, sets the HUD weapon
 * and skill labels, and spawns a probe prefab. Update measures the tank's speed and branches on
 * the same TankType, reading state from GUI_UpgradeManager, UltimateManager and DoorManager. Every
 * object is looked up by name with GameObject.Find at each use, so the scene must hold objects
 * with exactly these names.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Nothing is cached between frames: each access repeats the name lookup, so renaming a scene
/// object silently changes which object these lines reach.
/// </summary>
public class TankManager : MonoBehaviour
{
	/// <summary>
	/// Runs every frame after Start has set TankType, so the branch chosen here matches the chassis
	/// built in Start; a TankType other than 1, 2 or 3 runs only the speed step.
	/// </summary>
	void Update()
	{
		if (GameObject.Find("tank").GetComponent<Rigidbody2D>() != null)
		{
			// The speed is the length of the velocity vector, so direction is ignored: a velocity
			// of (3, 4) gives a Vel of 5.
			this.Vel=GameObject.Find("tank").GetComponent<Rigidbody2D>().velocity.magnitude;
			// Copied into the static Velocity so the latest speed can be read through the class
			// itself rather than through this component.
			TankManager.Velocity=Vel;
		}

		// TankType is a float compared for exact equality; this holds because Start only ever
		// stores whole numbers or DefaultTank in it.
		if (TankManager.TankType==1)
		{
			// Status3_Level 1, 2 and 3 pick sprites B, C and D; any other level, such as 0,
			// matches no branch and leaves the base sprite that Start assigned. The sprite is
			// written again every frame, so a level change shows on the next frame.
			if (GUI_UpgradeManager.Status3_Level==1)
			{
				GameObject.Find("tank").GetComponent<SpriteRenderer>().sprite=Tank1_B;
			}
			if (GUI_UpgradeManager.Status3_Level==2)
			{
				GameObject.Find("tank").GetComponent<SpriteRenderer>().sprite=Tank1_C;
			}
			if (GUI_UpgradeManager.Status3_Level==3)
			{
				GameObject.Find("tank").GetComponent<SpriteRenderer>().sprite=Tank1_D;
			}
			// The camera is forced to size 3 only while UltimateManager.IsZoom is false; while it
			// is true this script leaves orthographicSize alone.
			if (!UltimateManager.IsZoom)
			{
				GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize=3;
			}
		}

		// Only type 2 drives the Speeder emitter, which Start switches on for this type alone.
		if (TankManager.TankType==2)
		{
			// Below a speed of 3.5 the trail is switched off. At 3.5 or above it grows with speed
			// minus 3.5; at a speed of 5 energy and size are both 1.5.
			if (this.Vel>=3.5f)
			{
				GameObject.Find("Speeder").GetComponent<EllipsoidParticleEmitter>().maxEnergy=Vel-3.5f;
				GameObject.Find("Speeder").GetComponent<EllipsoidParticleEmitter>().maxSize=Vel-3.5f;
			}
			else
			{
				// Zero energy and zero size rather than disabling the emitter, so the component
				// stays enabled and resumes as soon as speed reaches 3.5 again.
				GameObject.Find("Speeder").GetComponent<EllipsoidParticleEmitter>().maxEnergy=0;
				GameObject.Find("Speeder").GetComponent<EllipsoidParticleEmitter>().maxSize=0;
			}
			// Same zoom rule as type 1: a fixed size of 3 unless IsZoom is set.
			if(!UltimateManager.IsZoom)
			{
				GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize=3;
			}
		}

		// Type 3 is the only type whose camera size follows an upgrade value.
		if (TankManager.TankType==3)
		{
			// Traced cases: IsSafet false and IsZoom false give GUI_UpgradeManager.Size; IsSafet
			// true and IsZoom false give 3; IsZoom true leaves the camera untouched whatever
			// IsSafet is.
			if (!DoorManager.IsSafet && !UltimateManager.IsZoom)
			{
				GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize=GUI_UpgradeManager.Size;
			}
			else if (!UltimateManager.IsZoom)
			{
				GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize=3;
			}

			// The body and the right cannon sprites are swapped together, so both always show the
			// same upgrade stage; this replaces the CAN sprite that Start put on canonright.
			if (GUI_UpgradeManager.Status3_Level==1)
			{
				GameObject.Find("tank").GetComponent<SpriteRenderer>().sprite=Tank3_B;
				GameObject.Find("canonright").GetComponent<SpriteRenderer>().sprite=Tank3_CANB;
			}
			if (GUI_UpgradeManager.Status3_Level==2)
			{
				GameObject.Find("tank").GetComponent<SpriteRenderer>().sprite=Tank3_C;
				GameObject.Find("canonright").GetComponent<SpriteRenderer>().sprite=Tank3_CANC;
			}
			if (GUI_UpgradeManager.Status3_Level==3)
			{
				GameObject.Find("tank").GetComponent<SpriteRenderer>().sprite=Tank3_D;
				GameObject.Find("canonright").GetComponent<SpriteRenderer>().sprite=Tank3_CAND;
			}

			// Status1_Level tints the probe body and its pivot. At level 1 both get the same
			// colour; at levels 2 and 3 the pivot is a lighter shade than the body. Any other
			// level keeps the previous colours.
			if (GUI_UpgradeManager.Status1_Level==1)
			{
				// The probe is found by its instance name; Unity appends "(Clone)" to instantiated
				// objects, so the object spawned from probe3 in Start must end up with this exact
				// name, along with its child path probe/probeBattery/pivot.
				GameObject.Find("probe_Tank3(Clone)").transform.FindChild("probe").GetComponent<SpriteRenderer>().color=new Color(0.4f,0.9f,1f);
				GameObject.Find("probe_Tank3(Clone)").transform.FindChild("probe").transform.FindChild("probeBattery").transform.FindChild("pivot").GetComponent<SpriteRenderer>().color=new Color(0.4f,0.9f,1f);
			}
			if (GUI_UpgradeManager.Status1_Level==2)
			{
				GameObject.Find("probe_Tank3(Clone)").transform.FindChild("probe").GetComponent<SpriteRenderer>().color=new Color(0.3f,0.4f,0.65f);
				GameObject.Find("probe_Tank3(Clone)").transform.FindChild("probe").transform.FindChild("probeBattery").transform.FindChild("pivot").GetComponent<SpriteRenderer>().color=new Color(0.4f,0.6f,0.75f);
			}
			if (GUI_UpgradeManager.Status1_Level==3)
			{
				GameObject.Find("probe_Tank3(Clone)").transform.FindChild("probe").GetComponent<SpriteRenderer>().color=new Color(0.2f,0.2f,0.2f);
				GameObject.Find("probe_Tank3(Clone)").transform.FindChild("probe").transform.FindChild("probeBattery").transform.FindChild("pivot").GetComponent<SpriteRenderer>().color=new Color(0.4f,0.4f,0.4f);
			}
		}
	}

	/// <summary>
	/// Builds the chosen chassis once. Only one of the three branches runs, and each one writes the
	/// full set of values, so no state from another type carries over.
	/// </summary>
	void Start()
	{
		// A static float starts at 0, so 0 means no type has been chosen yet. Example: with
		// DefaultTank set to 2 and nothing chosen beforehand, the type 2 branch below runs.
		if (TankManager.TankType==0)
		{
			TankManager.TankType=DefaultTank;
		}

		// The three branches are parallel: the same objects are configured in the same order, with
		// different numbers per type.
		if (TankManager.TankType==1)
		{
			GameObject.Find("tank").GetComponent<SpriteRenderer>().sprite=_1;
			GameObject.Find("tank").GetComponent<TankMove>().Trace=_1_tr;
			// All three types use a scale of 0.12. The collider sizes below are in local units, so
			// they shrink with it: 2.75 by 3.5 becomes about 0.33 by 0.42 in world units.
			GameObject.Find("tank").transform.localScale=new Vector3(0.12f,0.12f,0.12f);
			GameObject.Find("tank").GetComponent<BoxCollider2D>().size=new Vector2(2.75f,3.5f);
			GameObject.Find("tank").GetComponent<BoxCollider2D>().offset=new Vector2(0,0);
			// Types 1 and 3 rely on the box alone; only type 2 enables the circle and sets its
			// radius and offset.
			GameObject.Find("tank").GetComponent<CircleCollider2D>().enabled=false;
			GameObject.Find("tank").transform.FindChild("batteryL").transform.localPosition=new Vector3(0.878f,0.411f,-0.1f);
            // canonleft and canonright are found by global name here, while the next lines reach
            // the same cannons through tank/batteryL and tank/batteryR; both lookups must resolve
            // to the same objects.
            GameObject.Find("canonleft").GetComponent<SpriteRenderer>().sprite=SMG;
			GameObject.Find("tank").transform.FindChild("batteryL").transform.FindChild("canonleft").transform.localPosition=new Vector3(0.299f,0.093f,0);
			GameObject.Find("tank").transform.FindChild("batteryL").transform.FindChild("canonleft").transform.FindChild("WeaponL1").transform.localPosition=new Vector3(-0.095f,-0.4f,0);
			GameObject.Find("tank").transform.FindChild("batteryL").transform.FindChild("canonleft").transform.FindChild("WeaponL2").transform.localPosition=new Vector3(-0.095f,-0.4f,0);
			GameObject.Find("tank").transform.FindChild("batteryR").transform.localPosition=new Vector3(-0.443f,0.074f,-0.1f);
			GameObject.Find("canonright").GetComponent<SpriteRenderer>().sprite=SMG;
			GameObject.Find("tank").transform.FindChild("batteryR").transform.FindChild("canonright").transform.localPosition=new Vector3(0.299f,0.093f,0);
			GameObject.Find("tank").transform.FindChild("batteryR").transform.FindChild("canonright").transform.FindChild("WeaponR1").transform.localPosition=new Vector3(-0.095f,-0.4f,0);
			GameObject.Find("tank").transform.FindChild("batteryR").transform.FindChild("canonright").transform.FindChild("WeaponR2").transform.localPosition=new Vector3(-0.095f,-0.4f,0);
			// Each light sphere is placed one by one, so the children under Light must be named
			// "Sphere" and "Sphere (1)" through "Sphere (11)".
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere").transform.localPosition=new Vector3(0.009f,0.02320004f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (1)").transform.localPosition=new Vector3(0.162f,0.02320004f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (2)").transform.localPosition=new Vector3(0.495f,0.02320004f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (3)").transform.localPosition=new Vector3(0.334f,0.02320004f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (4)").transform.localPosition=new Vector3(1.102f,0.02320004f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (5)").transform.localPosition=new Vector3(1.263f,0.02320004f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (6)").transform.localPosition=new Vector3(0.93f,0.02320004f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (7)").transform.localPosition=new Vector3(0.769f,0.02320004f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (8)").transform.localPosition=new Vector3(-0.542f,0.108f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (9)").transform.localPosition=new Vector3(1.81f,0.108f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (10)").transform.localPosition=new Vector3(1.738f,3.818f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (11)").transform.localPosition=new Vector3(-0.474f,3.817f,0);
			GameObject.Find("tank").transform.FindChild("smoke").FindChild("smoker_").transform.localPosition=new Vector3(-1.37f,-0.87f,0);
			// Mass rises with the chassis: 25 for type 2, 40 for type 1 and 80 for type 3.
			GameObject.Find("tank").GetComponent<Rigidbody2D>().mass=40;
			// The instance Life and the static LifeLimit get the same number, so each tank starts
			// at its limit: 4500 here, 2000 for type 2 and 8000 for type 3.
			GameObject.Find("tank").GetComponent<TankMove>().Life=4500;
			TankMove.LifeLimit=4500;
			// Speed and the static TankMove.S are always given the same value in each branch: 100,
			// 75 or 160.
			GameObject.Find("tank").GetComponent<TankMove>().Speed=100;
			TankMove.S=100;
			GameObject.Find("tank").GetComponent<TankMove>().RoatateSpeed=2;
			// The Charge child's LifeLimit differs per type: 400 here, 900 for type 2 and 200 for
			// type 3.
			GameObject.Find("tank").transform.FindChild("Charge").GetComponent<Charge>().LifeLimit=400;
			// Each HUD weapon slot is paired with a battery label holding the same type string, so
			// the two always name the same weapon. Type 1 uses 1_SMG and 2_HMG.
			GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("weapon1").GetComponent<GUIweapon>().type="1_SMG";
			GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("batteryL1").GetComponent<GUIbattery>().type="1_SMG";
			GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("weapon4").GetComponent<GUIweapon>().type="2_HMG";
			GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("batteryR1").GetComponent<GUIbattery>().type="2_HMG";
			// The probe spawns 1.5 units above the tank for type 1 (0.5 plus 1), but only 1 unit
			// above for types 2 and 3.
			GameObject probex=GameObject.Instantiate(probe1);
			probex.transform.position=GameObject.Find("tank").transform.position+new Vector3(0,0.5f,0)+new Vector3(0,1,0);
			// IsTank is false for types 1 and 2 and true only for type 3.
			TankMove.IsTank=false;
			// The skill slot gets a type string and a Num per chassis: A_3 with 55 here, D_1 with
			// 30 for type 2 and D_3 with 10 for type 3.
			GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("skill1").GetComponent<GUIskill>().SkillType="A_3";
			GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("skill1").GetComponent<GUIskill>().Num=55;
		}

		if (TankManager.TankType==2)
		{
			GameObject.Find("tank").GetComponent<SpriteRenderer>().sprite=_2;
			GameObject.Find("tank").GetComponent<TankMove>().Trace=_2_tr;
			GameObject.Find("tank").transform.localScale=new Vector3(0.12f,0.12f,0.12f);
			GameObject.Find("tank").GetComponent<BoxCollider2D>().size=new Vector2(1.71f,2.11f);
			// The box is moved 1.35 units down and the circle sits at +0.17, so together they
			// cover the body as two shapes instead of one box.
			GameObject.Find("tank").GetComponent<BoxCollider2D>().offset=new Vector2(0,-1.35f);
			GameObject.Find("tank").GetComponent<CircleCollider2D>().enabled=true;
			GameObject.Find("tank").GetComponent<CircleCollider2D>().radius=0.4f;
			GameObject.Find("tank").GetComponent<CircleCollider2D>().offset=new Vector2(0,0.17f);
			GameObject.Find("tank").transform.FindChild("batteryL").transform.localPosition=new Vector3(0,0.52f,-0.1f);
			GameObject.Find("canonleft").GetComponent<SpriteRenderer>().sprite=SMG;
			GameObject.Find("tank").transform.FindChild("batteryL").transform.FindChild("canonleft").transform.localPosition=new Vector3(0.299f,0.093f,0);
			GameObject.Find("tank").transform.FindChild("batteryL").transform.FindChild("canonleft").transform.FindChild("WeaponL1").transform.localPosition=new Vector3(-0.095f,-0.4f,0);
			GameObject.Find("tank").transform.FindChild("batteryL").transform.FindChild("canonleft").transform.FindChild("WeaponL2").transform.localPosition=new Vector3(-0.095f,-0.4f,0);
			GameObject.Find("tank").transform.FindChild("batteryR").transform.localPosition=new Vector3(0,-1.62f,-0.1f);
			GameObject.Find("canonright").GetComponent<SpriteRenderer>().sprite=SMG;
			GameObject.Find("tank").transform.FindChild("batteryR").transform.FindChild("canonright").transform.localPosition=new Vector3(0.299f,0.093f,0);
			GameObject.Find("tank").transform.FindChild("batteryR").transform.FindChild("canonright").transform.FindChild("WeaponR1").transform.localPosition=new Vector3(-0.095f,-0.4f,0);
			GameObject.Find("tank").transform.FindChild("batteryR").transform.FindChild("canonright").transform.FindChild("WeaponR2").transform.localPosition=new Vector3(-0.095f,-0.4f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere").transform.localPosition=new Vector3(0.0009f,0.379f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (1)").transform.localPosition=new Vector3(0.162f,0.12f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (2)").transform.localPosition=new Vector3(0.495f,0.12f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (3)").transform.localPosition=new Vector3(0.334f,0.12f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (4)").transform.localPosition=new Vector3(1.102f,0.12f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (5)").transform.localPosition=new Vector3(1.263f,0.379f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (6)").transform.localPosition=new Vector3(0.93f,0.12f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (7)").transform.localPosition=new Vector3(0.769f,0.12f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (8)").transform.localPosition=new Vector3(-0.09f,-0.104f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (9)").transform.localPosition=new Vector3(1.36f,-0.104f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (10)").transform.localPosition=new Vector3(1.36f,-0.104f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (11)").transform.localPosition=new Vector3(-0.09f,-0.104f,0);
			GameObject.Find("tank").transform.FindChild("smoke").FindChild("smoker_").transform.localPosition=new Vector3(0,-1.3f,0);
			GameObject.Find("tank").GetComponent<Rigidbody2D>().mass=25;
			GameObject.Find("tank").GetComponent<TankMove>().Life=2000;
			TankMove.LifeLimit=2000;
			GameObject.Find("tank").GetComponent<TankMove>().Speed=75;
			TankMove.S=75;
			GameObject.Find("tank").GetComponent<TankMove>().RoatateSpeed=3;
			GameObject.Find("tank").transform.FindChild("Charge").GetComponent<Charge>().LifeLimit=900;
			GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("weapon1").GetComponent<GUIweapon>().type="1_SMG";
			GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("batteryL1").GetComponent<GUIbattery>().type="1_SMG";
			// Type 2 swaps the second weapon for 3_SSG, in both the slot and its battery label.
			GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("weapon4").GetComponent<GUIweapon>().type="3_SSG";
			GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("batteryR1").GetComponent<GUIbattery>().type="3_SSG";
			GameObject probex=GameObject.Instantiate(probe2);
			probex.transform.position=GameObject.Find("tank").transform.position+new Vector3(0,1,0);
			TankMove.IsTank=false;
			// The Speeder renderer and emitter are enabled only in this branch; from then on
			// Update scales the emitter with speed.
			GameObject.Find("Speeder").GetComponent<ParticleRenderer>().enabled=true;
			GameObject.Find("Speeder").GetComponent<EllipsoidParticleEmitter>().enabled=true;
			GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("skill1").GetComponent<GUIskill>().SkillType="D_1";
			GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("skill1").GetComponent<GUIskill>().Num=30;
		}

		// Type 3 differs most: it hides the left cannon, locks two weapon slots, disables smoke
		// and sets IsTank to true.
		if (TankManager.TankType==3)
		{
			GameObject.Find("tank").GetComponent<SpriteRenderer>().sprite=_3;
			GameObject.Find("tank").GetComponent<TankMove>().Trace=_3_tr;
			GameObject.Find("tank").transform.localScale=new Vector3(0.12f,0.12f,0.12f);
			GameObject.Find("tank").GetComponent<BoxCollider2D>().size=new Vector2(3.0f,4.0f);
			GameObject.Find("tank").GetComponent<BoxCollider2D>().offset=new Vector2(0,0);
			GameObject.Find("tank").GetComponent<CircleCollider2D>().enabled=false;
			GameObject.Find("tank").transform.FindChild("batteryL").transform.localPosition=new Vector3(0,-0.35f,-0.1f);
			// A null sprite hides the left cannon; the right cannon starts as CAN, and Update
			// replaces it with a Tank3_CAN sprite once Status3_Level reaches 1 to 3.
			GameObject.Find("canonleft").GetComponent<SpriteRenderer>().sprite=null;
			GameObject.Find("tank").transform.FindChild("batteryL").transform.FindChild("canonleft").transform.localPosition=new Vector3(1.12f,0f,0f);
			GameObject.Find("tank").transform.FindChild("batteryL").transform.FindChild("canonleft").transform.FindChild("WeaponL1").transform.localPosition=new Vector3(-0.727f,-0.485f,0f);
			GameObject.Find("tank").transform.FindChild("batteryL").transform.FindChild("canonleft").transform.FindChild("WeaponL2").transform.localPosition=new Vector3(-0.727f,-0.485f,0f);
			GameObject.Find("tank").transform.FindChild("batteryR").transform.localPosition=new Vector3(0,-0.35f,-0.1f);
			GameObject.Find("canonright").GetComponent<SpriteRenderer>().sprite=CAN;
			GameObject.Find("tank").transform.FindChild("batteryR").transform.FindChild("canonright").transform.localPosition=new Vector3(1.12f,0f,0);
			// The right muzzle points sit 2.36 units further out than in the other types, to match
			// the longer cannon sprite.
			GameObject.Find("tank").transform.FindChild("batteryR").transform.FindChild("canonright").transform.FindChild("WeaponR1").transform.localPosition=new Vector3(0,-2.36f,0);
			GameObject.Find("tank").transform.FindChild("batteryR").transform.FindChild("canonright").transform.FindChild("WeaponR2").transform.localPosition=new Vector3(0,-2.36f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere").transform.localPosition=new Vector3(0.0009f,0.379f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (1)").transform.localPosition=new Vector3(0.162f,0.12f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (2)").transform.localPosition=new Vector3(0.495f,0.12f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (3)").transform.localPosition=new Vector3(0.334f,0.12f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (4)").transform.localPosition=new Vector3(1.102f,0.12f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (5)").transform.localPosition=new Vector3(1.263f,0.379f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (6)").transform.localPosition=new Vector3(0.93f,0.12f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (7)").transform.localPosition=new Vector3(0.769f,0.12f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (8)").transform.localPosition=new Vector3(-0.09f,-0.104f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (9)").transform.localPosition=new Vector3(1.36f,-0.104f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (10)").transform.localPosition=new Vector3(1.36f,-0.104f,0);
			GameObject.Find("tank").transform.FindChild("Light").FindChild("Sphere (11)").transform.localPosition=new Vector3(-0.09f,-0.104f,0);
			// The smoke component is disabled here instead of having its emitter moved, as types 1
			// and 2 do.
			GameObject.Find("tank").transform.FindChild("smoke").FindChild("smoker_").GetComponent<smoke>().enabled=false;
			GameObject.Find("tank").GetComponent<Rigidbody2D>().mass=80;
			GameObject.Find("tank").GetComponent<TankMove>().Life=8000;
			TankMove.LifeLimit=8000;
			GameObject.Find("tank").GetComponent<TankMove>().Speed=160;
			TankMove.S=160;
			GameObject.Find("tank").GetComponent<TankMove>().RoatateSpeed=1.75f;
			GameObject.Find("tank").transform.FindChild("Charge").GetComponent<Charge>().LifeLimit=200;
			GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("weapon1").GetComponent<GUIweapon>().type="1_SMG";
			GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("batteryL1").GetComponent<GUIbattery>().type="1_SMG";
			GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("weapon4").GetComponent<GUIweapon>().type="8_CAN";
			GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("batteryR1").GetComponent<GUIbattery>().type="8_CAN";
			// IsLocked is set only for type 3, on weapon4 (8_CAN) and weapon2 (9_GRE); the other
			// branches leave the flag unchanged.
			GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("weapon4").GetComponent<GUIweapon>().IsLocked=true;
			GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("weapon2").GetComponent<GUIweapon>().type="9_GRE";
			GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("batteryR2").GetComponent<GUIbattery>().type="9_GRE";
			GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("weapon2").GetComponent<GUIweapon>().IsLocked=true;
			GameObject probex=GameObject.Instantiate(probe3);
			probex.transform.position=GameObject.Find("tank").transform.position+new Vector3(0,1,0);
			TankMove.IsTank=true;
			GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("skill1").GetComponent<GUIskill>().SkillType="D_3";
			GameObject.Find("cameracontrol").transform.FindChild("Weapon").transform.FindChild("skill1").GetComponent<GUIskill>().Num=10;
		}
	}

	private void OnGUI()
	{
	}

	/// <summary>
	/// Updated every frame from the tank's Rigidbody2D. Update compares it with 3.5 to size the
	/// type 2 trail.
	/// </summary>
	public float Vel;
	public static float Velocity;

	/// <summary>
	/// Used only when TankType is still 0 at Start. It must hold 1, 2 or 3 for any chassis setup to
	/// run.
	/// </summary>
	public float DefaultTank;
	/// <summary>
	/// Upgrade sprites for type 1, picked by Status3_Level 1, 2 and 3 in that order.
	/// </summary>
	public Sprite Tank1_B;
	public Sprite Tank1_C;
	public Sprite Tank1_D;
	public GameObject Shiled;
	public bool temp;
	/// <summary>
	/// Body and matching cannon sprites for type 3, used in pairs for levels 1, 2 and 3: B with
	/// CANB, C with CANC, D with CAND.
	/// </summary>
	public Sprite Tank3_B;
	public Sprite Tank3_CANB;
	public Sprite Tank3_C;
	public Sprite Tank3_CANC;
	public Sprite Tank3_D;
	public Sprite Tank3_CAND;
	/// <summary>
	/// Shared by all instances and read in both Start and Update. A value written from outside
	/// before Start runs selects the chassis.
	/// </summary>
	public static float TankType;

	/// <summary>
	/// SMG goes on both cannons for types 1 and 2; CAN goes on the right cannon for type 3 until an
	/// upgrade sprite replaces it.
	/// </summary>
	public Sprite SMG;
	public Sprite CAN;

	public Sprite _1;
	public GameObject _1_tr;
	public GameObject probe1;

	public Sprite _2;
	public GameObject _2_tr;
	public GameObject probe2;

	public Sprite _3;
	public GameObject _3_tr;
	public GameObject probe3;
}
