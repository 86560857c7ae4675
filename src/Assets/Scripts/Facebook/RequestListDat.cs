/*
 * Keeps a reference to a SendLives object and has no behavior of its own.
 */
using UnityEngine;

public class RequestListDat : MonoBehaviour
{
	#region Left over

	public GameObject SendLives;

	#endregion
}
