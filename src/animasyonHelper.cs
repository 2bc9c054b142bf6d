/*
 * Relays pose requests to the `animasyonKontrl` on the object named "adam1". That component is
 * looked up only 1.5 seconds after start, so `animasyonlar` stays unset until then. Each pose
 * coroutine is started on this helper rather than on the controller, so it runs only while this
 * helper is active.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[Serializable]
public class animasyonHelper : MonoBehaviour
{
	public animasyonKontrl animasyonlar;

	public animasyonHelper()
	{
	}

	public virtual void Start()
	{
		StartCoroutine(sonraCalistir());
	}

	private IEnumerator sonraCalistir()
	{
		yield return (object)new WaitForSeconds(1.5f);
		animasyonlar = (animasyonKontrl)GameObject.Find("adam1").GetComponent(typeof(animasyonKontrl));
	}

	// A pose's coroutine stops with this helper, before it can clear the flag.
	public virtual void OnDisable()
	{
		animasyonKontrl.animasyonDevamEdiyorMu = false;
	}

	public virtual void EllerHavaya()
	{
		StartCoroutine(animasyonlar.setEllerHavaya());
	}

	public virtual void AyaklarGeri()
	{
		StartCoroutine(animasyonlar.setAyaklarGeri());
	}

	public virtual void AdamGeri()
	{
		StartCoroutine(animasyonlar.setAdamGeri());
	}

	public virtual void GeriyeDon()
	{
		StartCoroutine(animasyonlar.setGeriyeDon());
	}
}
