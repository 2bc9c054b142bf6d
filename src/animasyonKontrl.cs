/*
 * Plays one legacy animation clip at a time on this object's Animation component, with a static
 * flag acting as a lock. Each set coroutine returns at once if the flag is up. Otherwise it raises
 * the flag, plays its clip with StopAll, waits a fixed time and then lowers the flag.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[Serializable]
public class animasyonKontrl : MonoBehaviour
{
	private string ellerHavaya;

	private string ayaklarGeri;

	private string adamGeri;

	private string geriyeDon;

	/// <summary>
	/// Being static, the flag is shared by all instances and outlives scene loads, so a flag left
	/// true blocks every pose.
	/// </summary>
	[NonSerialized]
	public static bool animasyonDevamEdiyorMu;

	public animasyonKontrl()
	{
		ellerHavaya = "ellerHavaya4Sn";
		ayaklarGeri = "ayaklarGeri3Sn";
		adamGeri = "adamGeriyeDon4Sn";
		geriyeDon = "adamGeri6Sn";
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Logs every frame while a pose runs.
		if (animasyonDevamEdiyorMu)
		{
			print((object)"animasyonCalisiyor");
		}
	}

	public virtual IEnumerator setEllerHavaya()
	{
		// A call made while the flag is up ends without yielding or playing, so presses during a
		// pose are dropped.
		if (!animasyonDevamEdiyorMu)
		{
			animasyonDevamEdiyorMu = true;
			animation.Play(ellerHavaya, PlayMode.StopAll);
			// The wait, not the clip length, decides when another animation may start.
			// WaitForSeconds uses scaled time, so a pause keeps the flag set longer.
			yield return (object)new WaitForSeconds(2.45f);
			animasyonDevamEdiyorMu = false;
		}
	}

	public virtual IEnumerator setAyaklarGeri()
	{
		if (!animasyonDevamEdiyorMu)
		{
			animasyonDevamEdiyorMu = true;
			butunAnimasyonlariDurdur();
			animation.Play(ayaklarGeri, PlayMode.StopAll);
			yield return (object)new WaitForSeconds(2.25f);
			animasyonDevamEdiyorMu = false;
		}
	}

	public virtual IEnumerator setAdamGeri()
	{
		if (!animasyonDevamEdiyorMu)
		{
			animasyonDevamEdiyorMu = true;
			animation.Play(adamGeri, PlayMode.StopAll);
			yield return (object)new WaitForSeconds(4.45f);
			animasyonDevamEdiyorMu = false;
		}
	}

	public virtual IEnumerator setGeriyeDon()
	{
		if (!animasyonDevamEdiyorMu)
		{
			animasyonDevamEdiyorMu = true;
			animation.Play(geriyeDon, PlayMode.StopAll);
			yield return (object)new WaitForSeconds(3.3f);
			animasyonDevamEdiyorMu = false;
		}
	}

	public virtual void butunAnimasyonlariDurdur()
	{
		animation.Stop();
	}
}
