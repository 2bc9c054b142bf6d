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
		// Five cars, 26 units apart, starting 230 ahead of Player. x is 89 to 110, and the index
		// is 0 to 8, so arabalar needs 9 entries.
		for (int i = 0; i < 5; i++)
		{
			int num = UnityEngine.Random.Range(0, 9);
			int num2 = UnityEngine.Random.Range(89, 111);
			Instantiate(arabalar[num], new Vector3((float)num2, 0.47f, GameObject.FindWithTag("Player").transform.position.z + 230f + (float)(i * 26)), Quaternion.Euler(270f, 0f, 0f));
		}
	}
}
