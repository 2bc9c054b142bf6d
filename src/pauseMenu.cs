/*
 * Runs pause, game-over and level-complete menus for a level. A `Time.timeScale` other than 1
 * counts as paused. `sayac` ends the game by setting `oyunBittiMi`, `bolumTamamlandiMi` and
 * `paused`, and `OnGUI` then shows the right panel once. Progress and an ad counter are stored in
 * PlayerPrefs. Score and ad work is delegated by `SendMessage` to other components on the same
 * object, which must provide `GPScoreGuncelle` and `reklamKontrolEtGoster`.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[Serializable]
public class pauseMenu : MonoBehaviour
{
	public GameObject pausePanel;

	public GameObject GameOverPanel;

	public GameObject NextLevelMenu;

	public bool paused;

	public bool oyunBittiMi;

	public bool bolumTamamlandiMi;

	public int intGirdiMi;

	public bool carptiMi;

	/// <summary>
	/// Counts finished games for the ad logic. It is loaded from and saved to "reklamSayisi".
	/// </summary>
	private int intGecisReklamGosterim;

	/// <summary>
	/// Starts true and is cleared after the first game-over panel, so the delayed panel appears
	/// only once per scene.
	/// </summary>
	private bool motorDurduMu;

	private bool pauseReklamSayisiGirdiMi;

	/// <summary>
	/// Goes from zero to 40 the first time the end-of-game block runs, so `OnGUI` (called many
	/// times per frame) does that work once.
	/// </summary>
	private int intBirDefagir;

	public int[] leveller;

	public pauseMenu()
	{
		motorDurduMu = true;
	}

	public virtual void Start()
	{
		pausePanel.SetActive(false);
		GameOverPanel.SetActive(false);
		intGecisReklamGosterim = PlayerPrefs.GetInt("reklamSayisi");
		carptiMi = false;
		intGirdiMi = 0;
		Screen.showCursor = true;
		Screen.lockCursor = false;
		paused = false;
		oyunBittiMi = false;
		bolumTamamlandiMi = false;
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown("escape") && !oyunBittiMi)
		{
			// Escape toggles the pause: the game pauses at normal speed and resumes otherwise. It
			// is ignored once the game is over.
			if (!(Time.timeScale != 1f))
			{
				pauseGame();
				paused = true;
			}
			else
			{
				resumeGame();
				paused = false;
			}
		}
	}

	public virtual void resumeGame()
	{
		Time.timeScale = 1f;
		pauseMenuGotur();
		Screen.showCursor = true;
		Screen.lockCursor = false;
		AudioListener.pause = false;
		paused = false;
		oyunBittiMi = false;
		bolumTamamlandiMi = false;
	}

	public virtual void pauseGame()
	{
		pauseMenuGetir();
		// The time scale is near zero rather than zero, but it still differs from 1, which is the
		// pause test used elsewhere.
		Time.timeScale = 0.00001f;
		Screen.showCursor = false;
		Screen.lockCursor = true;
		AudioListener.pause = true;
	}

	public virtual void OnGUI()
	{
		if (!paused)
		{
			return;
		}
		// Any paused state, including game over, hides and locks the cursor on every GUI call.
		Screen.showCursor = false;
		Screen.lockCursor = true;
		if (oyunBittiMi)
		{
			if (intBirDefagir == 0)
			{
				intBirDefagir = 40;
				// A completed level shows the next-level menu, saves the current level and updates
				// the score. Otherwise the game-over panel is queued.
				if (bolumTamamlandiMi)
				{
					LevelTamamlandiMenuGetir();
					if (Application.loadedLevel < Application.levelCount)
					{
						levelKaydet(Application.loadedLevel);
						gameObject.SendMessage("GPScoreGuncelle");
					}
					else
					{
						levelKaydet(Application.loadedLevel);
						gameObject.SendMessage("GPScoreGuncelle");
					}
				}
				else
				{
					StartCoroutine(pauseMenuGetirOyunBitti());
					gameObject.SendMessage("GPScoreGuncelle");
				}
				// A second latch keeps the ad counter increment, the input shutdown and the ad
				// check to one time each.
				if (intGirdiMi == 0)
				{
					intGirdiMi = 5;
					carptiMi = true;
					intGecisReklamGosterim++;
					PlayerPrefs.SetInt("reklamSayisi", intGecisReklamGosterim);
					butonlariIptalEt();
					gameObject.SendMessage("reklamKontrolEtGoster");
				}
			}
		}
		else
		{
			pauseMenuGetir();
		}
	}

	private void LoadNextLevel()
	{
		// Example: with five levels, level 3 is saved and level 4 loads. From level 4 the game
		// returns to scene 0 without saving.
		int sonLevel = Application.levelCount - 1;
		int aktifLevel = Application.loadedLevel;
		if (aktifLevel < sonLevel)
		{
			levelKaydet(aktifLevel);
			Application.LoadLevel(aktifLevel + 1);
		}
		else
		{
			Application.LoadLevel(0);
		}
	}

	private void levelKaydet(int levelNumarasi)
	{
		// Any stored level gets the value 100, so `leveller` must have an entry for every scene
		// index.
		leveller[levelNumarasi] = 100;
		PlayerPrefs.SetInt("level" + levelNumarasi, leveller[levelNumarasi]);
		print("level  " + levelNumarasi + "   kayıt edildi");
	}

	private void LevelTamamlandiMenuGetir()
	{
		NextLevelMenu.SetActive(true);
		pausePanel.SetActive(false);
		GameOverPanel.SetActive(false);
	}

	public virtual void butonlariIptalEt()
	{
		((Behaviour)(ileriGit)GameObject.Find("GlobalControl").GetComponent(typeof(ileriGit))).enabled = false;
		GameObject.Find("Fren").SetActive(false);
		ileriGit.deger = 0;
		ileriGit.frenBasildiMi = true;
	}

	public virtual void butonlariAktifEt()
	{
		((Behaviour)(ileriGit)GameObject.Find("GlobalControl").GetComponent(typeof(ileriGit))).enabled = true;
		ileriGit.frenBasildiMi = false;
	}

	private void pauseMenuGetir()
	{
		pausePanel.SetActive(true);
		GameOverPanel.SetActive(false);
		NextLevelMenu.SetActive(false);
	}

	private IEnumerator pauseMenuGetirOyunBitti()
	{
		if (motorDurduMu)
		{
			// The 2-second wait runs in scaled time. Game over does not change `timeScale`, so the
			// delay is real.
			yield return (object)new WaitForSeconds((float)2);
			GameOverPanel.SetActive(true);
			pausePanel.SetActive(false);
			NextLevelMenu.SetActive(false);
			motorDurduMu = false;
		}
	}

	private void pauseMenuGotur()
	{
		pausePanel.SetActive(false);
	}

	public virtual void nextLevel()
	{
		// Clears the pause first so the next scene starts at normal time scale.
		resumeGame();
		LoadNextLevel();
		levelKaydet(Application.loadedLevel);
	}

	public virtual void resumeOnClick()
	{
		resumeGame();
		paused = false;
	}

	public virtual void restartLevel()
	{
		resumeGame();
		Application.LoadLevel(Application.loadedLevel);
	}

	public virtual void exit()
	{
		resumeOnClick();
		Application.LoadLevel(0);
	}

	public virtual void pauseResumeOnclick()
	{
		if (!oyunBittiMi)
		{
			if (!(Time.timeScale != 1f))
			{
				pauseGame();
				paused = true;
			}
			else
			{
				resumeGame();
				paused = false;
			}
		}
	}
}
