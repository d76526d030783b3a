using UnityEngine;


	/// <summary>
	/// Base class for cameras that work on a pivot.
	/// </summary>
	public abstract class PivotBasedCameraRig : AbstractTargetFollower
	{
		// This script is designed to be placed on the root object of a camera rig,
		// comprising 3 gameobjects, each parented to the next:

		// 	Camera Rig
		// 		Pivot
		// 			Camera

		protected Transform m_Cam;                  // the transform of the camera
		protected Transform m_Pivot;                // the point at which the camera pivots around
		protected Vector3 m_LastTargetPosition;

	    protected PivotBasedCameraRig()
	    { }

        protected virtual void Awake()
        {
            // A Camera must exist among the children. The pivot is taken as the camera's direct
            // parent. Subclasses overriding this must call the base.
            m_Cam = GetComponentInChildren<Camera>().transform;
            m_Pivot = m_Cam.parent;
        }


        
	}
