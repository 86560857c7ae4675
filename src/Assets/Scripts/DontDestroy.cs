using UnityEngine;

// Keeps its object across scene loads.
public class DontDestroy : MonoBehaviour {

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
}
