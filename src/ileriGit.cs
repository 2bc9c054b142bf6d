/*
 * Holds static driving-input state that other scripts read and write directly, set from UI button
 * handlers. `deger` is throttle (1 forward, -1 reverse, 0 released) and `taklaDegeri` is the flip
 * direction (1, -1 or 0). Static fields outlive a scene load, so `Start` resets them all each time
 * a level begins.
 */
using System;
using UnityEngine;

[Serializable]
public class ileriGit : MonoBehaviour
{
	[NonSerialized]
	public static int deger;

	[NonSerialized]
	public static int geriDeger;

	[NonSerialized]
	public static bool frenBasildiMi;

	[NonSerialized]
	public static bool nosBasildiMi;

	[NonSerialized]
	public static float taklaDegeri;

	static ileriGit()
	{
	}

	public virtual void Start()
	{
		deger = 0;
		geriDeger = 0;
		frenBasildiMi = false;
		nosBasildiMi = false;
		taklaDegeri = 0f;
	}

	public virtual void frenAktifEt()
	{
		frenBasildiMi = true;
	}

	public virtual void frenPasifEt()
	{
		frenBasildiMi = false;
	}

	public virtual void ileriTaklaAktif()
	{
		taklaDegeri = 1f;
	}

	public virtual void TaklaPasif()
	{
		taklaDegeri = 0f;
	}

	public virtual void geriTaklaAktif()
	{
		taklaDegeri = -1f;
	}

	public virtual void nosAktifEt()
	{
		// Nitro also sets full forward throttle, and releasing it releases the throttle too.
		nosBasildiMi = true;
		deger = 1;
	}

	public virtual void nosPasifEt()
	{
		nosBasildiMi = false;
		deger = 0;
	}

	public virtual void gazaBas()
	{
		deger = 1;
	}

	public virtual void gazaBasma()
	{
		deger = 0;
	}

	public virtual void geriGazaBas()
	{
		deger = -1;
	}

	public virtual void geriGasaBasma()
	{
		deger = 0;
	}
}
