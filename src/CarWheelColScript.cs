using System;
using UnityEngine;

/// <summary>
/// Sits beside a wheel's WheelCollider. ebrake makes the handbrake act on this wheel.
/// </summary>
[Serializable]
public class CarWheelColScript : MonoBehaviour
{
	public float grip;

	public float wideFric;

	public float camber;

	public bool ebrake;
}
