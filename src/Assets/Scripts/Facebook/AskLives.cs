using UnityEngine;

public class AskLives : MonoBehaviour
{
	public delegate void AskLife ();
	public static event AskLife AskLifeEvent;

	void OnMouseUpAsButton ()
	{
		if (AskLifeEvent != null) {
			AskLifeEvent ();
		}
	}
}
