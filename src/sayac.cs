/*
 * Counts down from `Baslangic` seconds since the level loaded and shows minutes and seconds in
 * `textGeriyeSayim`. It holds the brake for the first three seconds. When time runs out it marks
 * the game over in `pauseMenu`, choosing level complete or failure from `hedefScoreUlasildiMi`.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class sayac : MonoBehaviour
{
	public float Baslangic;

	public float cd;

	public Text textGeriyeSayim;

	public bool zamanBittiMi;

	public pauseMenu PauseMenu;

	private float goSonuc;

	[NonSerialized]
	private static float kalanZaman;

	private ileriGit arabaButtonlari;

	public bool goGirildiMi;

	public bool hedefScoreUlasildiMi;

	public virtual void Start()
	{
		zamanBittiMi = false;
		PauseMenu = (pauseMenu)GameObject.Find("GlobalControl").GetComponent(typeof(pauseMenu));
		arabaButtonlari = (ileriGit)GameObject.Find("GlobalControl").GetComponent(typeof(ileriGit));
		ileriGit.frenBasildiMi = true;
	}

	public virtual void Update()
	{
		int dakika;
		int saniye;
		if (!PauseMenu.paused)
		{
			// While paused, `cd` is not recomputed, so the display freezes at the last value.
			cd = Baslangic - Time.timeSinceLevelLoad;
			// With cd 125.4, dakika is 2 and saniye is 5.
			dakika = (int)(cd / 60f);
			saniye = (int)(cd % 60f);
			// `goSonuc` is 3 minus the elapsed time, so it reaches zero three seconds into the
			// level.
			goSonuc = cd - Baslangic + 3f;
		}
		else
		{
			kalanZaman = cd;
			dakika = (int)(kalanZaman / 60f);
			saniye = (int)(kalanZaman % 60f);
		}
		// Seconds are zero-padded, so 125.4 shows as "2:05".
		textGeriyeSayim.text = dakika + ":" + saniye.ToString("00");
		if (!(cd > 0f))
		{
			cd = 0f;
			zamanBittiMi = true;
		}
		// `goGirildiMi` makes the brake release happen only once, so later brake presses are not
		// overridden.
		if (!(goSonuc >= 0.001f) && !goGirildiMi)
		{
			ileriGit.frenBasildiMi = false;
			goGirildiMi = true;
		}
		if (zamanBittiMi)
		{
			PauseMenu.oyunBittiMi = true;
			if (hedefScoreUlasildiMi)
			{
				PauseMenu.bolumTamamlandiMi = true;
			}
			else
			{
				PauseMenu.bolumTamamlandiMi = false;
			}
			// Setting `paused` stops further countdown and lets `pauseMenu.OnGUI` run its one-time
			// end-of-game handling.
			PauseMenu.paused = true;
		}
	}
}
