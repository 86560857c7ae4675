using UnityEngine;

// The discount popup shows one of the three discount offers (store skus 7..9) at random.
public class RandomDisc : MonoBehaviour {

	public static int RandomDiscOffer;
	public GameObject[] Offers;

	void OnEnable()
	{
		RandomDiscOffer = Random.Range(0, 3);
		for (int i = 0; i < Offers.Length; i++)
			Offers[i].SetActive(i == RandomDiscOffer);
	}
}
