/*
 * Spawns five random cars from `arabalar` ahead of the object tagged "Player", at random x
 * positions from 89 to 110.
 */
using System;
using UnityEngine;

[Serializable]
public class arabaGetirJs : MonoBehaviour
{
	public GameObject[] arabalar;

	public arabaGetirJs()
	{
	}

	public virtual void arabaOlustur()
	{
		for (int i = 0; i < 5; i++)
		{
			// The integer Range excludes its maximum, so indices 0..8 are picked and `arabalar`
			// needs at least nine entries.
			int arabaNo = UnityEngine.Random.Range(0, 9);
			int xKonum = UnityEngine.Random.Range(89, 111);
			// The cars are placed 230, 256, 282, 308 and 334 units ahead on z.
			Instantiate(arabalar[arabaNo], new Vector3(xKonum, 0.47f, GameObject.FindWithTag("Player").transform.position.z + 230f + i * 26), Quaternion.Euler(270f, 0f, 0f));
		}
	}
}
