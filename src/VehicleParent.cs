using System;
using UnityEngine;

/// <summary>
/// The car at the root of its wheels' hierarchy.
/// </summary>
[Serializable]
public class VehicleParent : MonoBehaviour
{
	public float density;

	public bool autoShift;
}
