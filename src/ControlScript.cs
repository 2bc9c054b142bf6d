using System;
using UnityEngine;

[Serializable]
public class ControlScript : MonoBehaviour
{
	/// <summary>
	/// The names of the handbrake button and the brake axis in the Input settings.
	/// </summary>
	[NonSerialized]
	public static string ebrakeButtonStatic = "Ebrake";

	[NonSerialized]
	public static string brakeAxisStatic = "Brake";
}
