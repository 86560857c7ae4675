using UnityEngine;

// Contents of the lives page ("GetMoreLifes"): the lives left and its buttons popping in.
public class GetMoreLifeAnim : MonoBehaviour {

	public static GetMoreLifeAnim obj;
	public TextMesh LivesTxt;
	public GameObject[] Buttons;

	void Awake()
	{
		obj = this;
	}

	public void ShowLifePage()
	{
		LivesTxt.text = PlayerPrefs.GetInt("GameLifes").ToString();
		for (int i = 0; i < Buttons.Length; i++)
		{
			Buttons[i].transform.localScale = Vector3.zero;
			iTween.ScaleTo(Buttons[i], iTween.Hash("x", 1, "y", 1, "z", 1, "time", 0.4f, "delay", 0.3f + 0.1f * i, "easetype", "easeOutBack", "islocal", true));
		}
	}
}
