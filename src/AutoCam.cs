using UnityEngine;
using UnityEngine.Serialization;



[ExecuteInEditMode]
public class AutoCam : PivotBasedCameraRig
{
    // This script is designed to be placed on the root object of a camera rig,
    // comprising 3 gameobjects, each parented to the next:
    
    // 	Camera Rig
    // 		Pivot
    // 			Camera

    [SerializeField] public float m_MoveSpeed;                      // How fast the rig will move to keep up with the target's position.
    [SerializeField] private float m_TurnSpeed = 1f;                // How fast the rig will turn to keep up with the target's rotation.
    [SerializeField] private float m_RollSpeed = 0.2f;              // How fast the rig will roll (around Z axis) to match the target's roll.
    [SerializeField] private bool m_FollowVelocity;                 // Whether the rig will rotate in the direction of the target's velocity.
    [SerializeField] private bool m_FollowTilt = true;              // Whether the rig will tilt (around X axis) with the target.
    [SerializeField] private float m_SpinTurnLimit = 90;            // The threshold beyond which the camera stops following the target's rotation. (used in situations where a car spins, for example)
    [SerializeField] private float m_TargetVelocityLowerLimit = 4f; // the minimum velocity above which the camera turns towards the object's velocity. Below this we use the object's forward direction.
    [SerializeField] private float m_SmoothTurnTime = 0.2f;         // the smoothing for the camera's rotation
	private float m_LastFlatAngle;                                // The relative angle of the target and the rig from the previous frame.
	private float m_CurrentTurnAmount;                            // How much to turn the camera 
	private float m_TurnSpeedVelocityChange;                      // The change in the turn speed velocity

	private Vector3 m_RollUp = Vector3.up;                        // The roll of the camera around the z axis


	public Vector3 Tar;
	public Transform T;
	public bool IsCamera = false;
	public bool IsProbe = false;
	public GameObject C;
    /// <summary>
    /// These are static and shared by every instance, so the last instance to run Update sets them.
    /// </summary>
    public static Vector3 Ang;
    public static float angle;
	
    private void Update()
    {
        if (IsCamera == false)
        {
            // Small cursor movement (read from the other script's static) or an open GUI panel
            // snaps the rig to the cursor and sets speed 0, so the lerp in FollowTarget leaves it
            // there.
            if (MouseFollow.distance <= 0.037f || GUIpannelManager.IsActive)
            {
                // The z of 0.6 is the distance in front of the camera at which the screen point is
                // placed.
                this.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition + new Vector3(0, 0, 0.6f));
                m_MoveSpeed = 0;
            }

            else
            {
                m_MoveSpeed = 8;
            }

            Ang = T.position - this.transform.position;
            // Atan of y/x only covers -90 to 90 degrees, so 180 is added when the target lies to
            // the left. For example, Ang (-1, 1) gives Atan -45, which becomes 135. When x is
            // zero, the float division yields infinity and Atan returns plus or minus 90.
            angle = Mathf.Atan(Ang.y / Ang.x) / Mathf.PI * 180;
            if (Ang.x < 0)
            {
                angle = 180 + angle;
            }
            // Each frame the rig copies the rotation of the object tagged "Camera", which must
            // exist.
            C = GameObject.FindWithTag("Camera");
            this.transform.rotation = C.transform.rotation;
            // The pivot must be a child named "pivot". Its z rotation is the heading to T plus 90
            // degrees.
            this.transform.FindChild("pivot").transform.eulerAngles = new Vector3(0, 0, angle + 90);
            Tar = gameObject.transform.position;
        }

        if (IsCamera == true)
        {

            Tar = gameObject.transform.position;
            C = GameObject.FindWithTag("Camera");
            this.transform.rotation = C.transform.rotation;
        }
    }
    
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag == "probe" && IsProbe == true)
		{
			GetComponent<Collider2D>().isTrigger = false;
		    // The collider stays solid for 0.3 s after touching a probe. The string must match the
		    // Trigger method name.
		    Invoke("Trigger", 0.3f);
		}
	 }
 void Trigger()
    {
        GetComponent<Collider2D>().isTrigger = true;
    }
    protected override void FollowTarget(float deltaTime)
	{
		// initialise some vars, we'll be modifying these in a moment

        Vector3 targetForward = m_Target.forward;
        Vector3 targetUp = m_Target.up;

        if (m_FollowVelocity && Application.isPlaying)
        {
            // in follow velocity mode, the camera's rotation is aligned towards the object's velocity direction
            // but only if the object is traveling faster than a given threshold.

            if (targetRigidbody.velocity.magnitude > m_TargetVelocityLowerLimit)
            {
                // velocity is high enough, so we'll use the target's velocty
                targetForward = targetRigidbody.velocity.normalized;
                targetUp = Vector3.up;
            }
            else
            {
                // velocity is too low, so we'll use the object's forward
                targetUp = Vector3.up;
            }
            // In velocity mode the turn amount always eases toward 1, whatever the speed.
            m_CurrentTurnAmount = Mathf.SmoothDamp(m_CurrentTurnAmount, 1, ref m_TurnSpeedVelocityChange, m_SmoothTurnTime);
        }
        else
        {
            // we're in 'follow rotation' mode, where the camera rig's rotation follows the object's rotation.

            // This section allows the camera to stop following the target's rotation when the target is spinning too fast.
            // eg when a car has been knocked into a spin. The camera will resume following the rotation
            // of the target when the target's angular velocity slows below the threshold.

            var currentFlatAngle = Mathf.Atan2(targetForward.x, targetForward.z)*Mathf.Rad2Deg;
            if (m_SpinTurnLimit > 0)
            {
                var targetSpinSpeed = Mathf.Abs(Mathf.DeltaAngle(m_LastFlatAngle, currentFlatAngle)) / deltaTime;
                // Spin speed at or above m_SpinTurnLimit gives 0, and at or below three quarters
                // of it gives 1. With the default 90 deg/s, 78.75 deg/s gives 0.5.
                var desiredTurnAmount = Mathf.InverseLerp(m_SpinTurnLimit, m_SpinTurnLimit * 0.75f, targetSpinSpeed);
                // This is the SmoothDamp time, so following is dropped within about 0.1 s when
                // spinning starts and regained over about 1 s.
                var turnReactSpeed = (m_CurrentTurnAmount > desiredTurnAmount ? .1f : 1f);
                if (Application.isPlaying)
                {
                    m_CurrentTurnAmount = Mathf.SmoothDamp(m_CurrentTurnAmount, desiredTurnAmount,
                                                           ref m_TurnSpeedVelocityChange, turnReactSpeed);
                }
                else
                {
                    // for editor mode, smoothdamp won't work because it uses deltaTime internally
                    m_CurrentTurnAmount = desiredTurnAmount;
                }
            }
            else
            {
                m_CurrentTurnAmount = 1;
            }
            // This is kept so the next call can measure spin speed as the change per second.
            m_LastFlatAngle = currentFlatAngle;
        }

        // camera position moves towards target position:
        transform.position = Vector3.Lerp(transform.position, m_Target.position, deltaTime*m_MoveSpeed);

        // camera's rotation is split into two parts, which can have independend speed settings:
        // rotating towards the target's forward direction (which encompasses its 'yaw' and 'pitch')
        if (!m_FollowTilt)
        {
            targetForward.y = 0;
            // A target facing straight up or down flattens to a zero vector, which LookRotation
            // cannot use, so the current forward is kept.
            if (targetForward.sqrMagnitude < float.Epsilon)
            {
                targetForward = transform.forward;
            }
        }
        var rollRotation = Quaternion.LookRotation(targetForward, m_RollUp);

        // and aligning with the target object's up direction (i.e. its 'roll')
        m_RollUp = m_RollSpeed > 0 ? Vector3.Slerp(m_RollUp, targetUp, m_RollSpeed*deltaTime) : Vector3.up;
        
        // A turn amount of 0 freezes rotation entirely.
        transform.rotation = Quaternion.Lerp(transform.rotation, rollRotation, m_TurnSpeed*m_CurrentTurnAmount*deltaTime);
  
	}
		
}
