// Stand-in for the Standard Assets camera base class AbstractTargetFollower, written from its callers
// (src/PivotBasedCameraRig.cs and src/AutoCam.cs): it follows m_Target, calling FollowTarget every physics
// frame while there is a target, and gives subclasses the target's Rigidbody2D.
using UnityEngine;

public abstract class AbstractTargetFollower : MonoBehaviour
{
    /// <summary>The object to follow (set by the scene).</summary>
    public Transform m_Target;

    protected Rigidbody2D targetRigidbody;

    protected virtual void Start()
    {
        FindTargetRigidbody();
    }

    protected virtual void FixedUpdate()
    {
        if (m_Target == null) return;
        if (targetRigidbody == null || targetRigidbody.transform != m_Target) FindTargetRigidbody();
        FollowTarget(Time.deltaTime);
    }

    protected abstract void FollowTarget(float deltaTime);

    void FindTargetRigidbody()
    {
        targetRigidbody = m_Target == null ? null : m_Target.GetComponent<Rigidbody2D>();
    }
}
