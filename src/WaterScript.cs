/*
 * Applies forces each physics step to every rigidbody-backed collider inside this trigger volume.
 * It adds drag against the body's motion and pushes it along `flow`. Bodies that carry a
 * `VehicleParent` also get upward lift that depends on their density. When `ignoreWheelColliders`
 * is set, all three forces are tripled, and `WheelCollider` triggers and objects with
 * `WheelEnhance` are skipped.
 */
using System;
using UnityEngine;

[Serializable]
public class WaterScript : MonoBehaviour
{
	public Vector3 flow;
	public bool ignoreWheelColliders;

	private float forceFactor;

	public WaterScript()
	{
		forceFactor = 1f;
	}

	public virtual void OnTriggerStay(Collider trig)
	{
		forceFactor = (!ignoreWheelColliders ? 1f : 3f);
		if (trig.attachedRigidbody && (!ignoreWheelColliders || ignoreWheelColliders && trig.GetType() != typeof(WheelCollider) && !(bool)(WheelEnhance)((Component)trig).GetComponent(typeof(WheelEnhance))))
		{
			// Drag scale is 0.1 - 0.1 * dot(flow direction, velocity direction). Moving with the
			// flow (dot 1) gives 0, moving across it gives 0.1, and moving against it (dot -1)
			// gives 0.2, so drag mostly resists motion against the current.
			trig.attachedRigidbody.AddForceAtPosition(-trig.attachedRigidbody.GetPointVelocity(trig.bounds.center) * (0.1f - 0.1f * Vector3.Dot(flow.normalized, trig.attachedRigidbody.GetPointVelocity(trig.bounds.center).normalized)) * forceFactor, trig.bounds.center, ForceMode.Acceleration);
			// The flow push is skipped only when the body is already faster than the flow and
			// heading within about 25.8 degrees of it (dot of at least 0.9).
			if (trig.attachedRigidbody.GetPointVelocity(trig.bounds.center).sqrMagnitude < flow.sqrMagnitude || !(Vector3.Dot(flow.normalized, trig.attachedRigidbody.GetPointVelocity(trig.bounds.center).normalized) >= 0.9f))
			{
				trig.attachedRigidbody.AddForceAtPosition((float)100 * flow * forceFactor, trig.bounds.center);
			}
			if ((bool)(VehicleParent)((Component)trig.attachedRigidbody).GetComponent(typeof(VehicleParent)))
			{
				// Lift is applied unless the flow points downward. The factor is clamped to 0..2:
				// density 1 gives 0.2 g of upward acceleration, and density 2 or more gives none.
				if (!(flow.y < 0f))
				{
					trig.attachedRigidbody.AddForceAtPosition(-Physics.gravity * 0.2f * Mathf.Clamp(2f - ((VehicleParent)((Component)trig.attachedRigidbody).GetComponent(typeof(VehicleParent))).density, 0f, 2f) * forceFactor, trig.bounds.center, ForceMode.Acceleration);
				}
			}
		}
	}
}
