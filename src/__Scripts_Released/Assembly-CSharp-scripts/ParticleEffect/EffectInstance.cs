/*
 * Spawns 50 copies of four template effects, one every half second, each at the starting position
 * of a randomly chosen template.
 */
using UnityEngine;
using System.Collections;

public class EffectInstance : MonoBehaviour 
{
	public GameObject[] Effects = new GameObject[4];	
	Vector3[] posi = new Vector3[4];
	Quaternion[] rot= new Quaternion[4];
	int Num = 50;

	void Start() 
	{
		// Spawn positions are captured once here. Effects needs exactly four entries, since posi
		// holds four and Random.Range(0,4) yields 0 to 3.
		for (int i=0;i<Effects.Length;i++)
		{
			posi[i] = Effects[i].transform.position;
			rot[i] = Effects[i].transform.rotation;
		}

		StartCoroutine(CreateAndBlastEff());
	}

	IEnumerator CreateAndBlastEff()
	{

		while(Num >0)
		{
			int posRand = Random.Range(0,4);
			

			GameObject Go =  Instantiate(Effects[posRand],posi[posRand],Quaternion.identity) as GameObject ;
			Go.SetActive(true);
			Num--;
			yield return new WaitForSeconds(0.5f);	
		}
	}

	void Update()
	{
	}

}
