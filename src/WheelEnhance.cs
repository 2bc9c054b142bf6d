/*
 * Drives a capsule collider on a wheel so its pose and friction follow the parent wheel collider
 * and braking input. `Main` looks up the parent `CarWheelColScript`, the `WheelCollider` and the
 * root `VehicleParent`. It then builds a new physics material for the capsule, so it must run
 * before `Start` and `FixedUpdate` use those fields. The sideways (second-direction) friction
 * stays at half of grip times width friction. Each physics step sets the forward friction from the
 * e-brake, the manual brake or neither.
 */
using System;
using UnityEngine;

[Serializable]
public class WheelEnhance : MonoBehaviour
{
	private CarWheelColScript wheelColScript;

	private WheelCollider wheelCol;

	[NonSerialized]
	public VehicleParent carScript;

	[NonSerialized]
	public PhysicMaterial mat;

	[NonSerialized]
	public float poppedRadius;

	[NonSerialized]
	public float poppedHeight;

	public WheelEnhance()
	{
	}

	public virtual void Start()
	{
		mat.dynamicFriction2 = wheelColScript.grip * wheelColScript.wideFric * 0.5f;
		mat.staticFriction2 = wheelColScript.grip * wheelColScript.wideFric * 0.5f;
	}

	public virtual void FixedUpdate()
	{
		// The wheel's steer angle goes into local yaw and the script's camber into local roll,
		// each applied by writing the whole Euler vector back.
		float steerAngle = wheelCol.steerAngle;
		Vector3 localEulerAngles = transform.localEulerAngles;
		localEulerAngles.y = steerAngle;
		transform.localEulerAngles = localEulerAngles;
		float camber = wheelColScript.camber;
		localEulerAngles = transform.localEulerAngles;
		localEulerAngles.z = camber;
		transform.localEulerAngles = localEulerAngles;
		// The e-brake takes priority over the brake axis. Example: grip 1 and wideFric 2 give a
		// friction of 1.
		if (wheelColScript.ebrake && Input.GetButton(ControlScript.ebrakeButtonStatic))
		{
			mat.dynamicFriction = wheelColScript.grip * wheelColScript.wideFric * 0.5f;
			mat.staticFriction = wheelColScript.grip * wheelColScript.wideFric * 0.5f;
			mat.frictionCombine = PhysicMaterialCombine.Average;
		}
		else if (!carScript.autoShift && (double)Input.GetAxis(ControlScript.brakeAxisStatic) > 0.0)
		{
			mat.dynamicFriction = wheelColScript.grip * wheelColScript.wideFric * 0.3f * Input.GetAxis(ControlScript.brakeAxisStatic);
			mat.staticFriction = wheelColScript.grip * wheelColScript.wideFric * 0.3f * Input.GetAxis(ControlScript.brakeAxisStatic);
			mat.frictionCombine = PhysicMaterialCombine.Average;
		}
		else
		{
			// With no braking, friction is zero and combined by Minimum, so the capsule adds no
			// forward grip whatever it touches.
			mat.dynamicFriction = 0f;
			mat.staticFriction = 0f;
			mat.frictionCombine = PhysicMaterialCombine.Minimum;
		}
	}

	public virtual void Main()
	{
		wheelColScript = (CarWheelColScript)transform.parent.GetComponent(typeof(CarWheelColScript));
		wheelCol = (WheelCollider)transform.parent.GetComponent(typeof(WheelCollider));
		carScript = (VehicleParent)transform.root.GetComponent(typeof(VehicleParent));
		mat = new PhysicMaterial();
		// Second-direction friction runs along the local right axis, giving the capsule a fixed
		// sideways grip separate from its forward friction.
		mat.frictionDirection2 = Vector3.right;
		mat.dynamicFriction2 = wheelColScript.grip * wheelColScript.wideFric * 0.5f;
		mat.staticFriction2 = wheelColScript.grip * wheelColScript.wideFric * 0.5f;
		mat.bounciness = 0.5f;
		mat.bounceCombine = PhysicMaterialCombine.Average;
		((CapsuleCollider)GetComponent(typeof(CapsuleCollider))).material = mat;
	}
}
