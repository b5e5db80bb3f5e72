/*
 * Keeps the first instance across scene loads, storing its transform statically; any later copy
 * destroys itself.
 */
using UnityEngine;

public class Dontdestroy : MonoBehaviour {
	public static Transform playerTransform;

	void Awake()
	{
		if (playerTransform)
		{
			Destroy(this.gameObject);
		}
		else
		{
			DontDestroyOnLoad(transform.gameObject);
			playerTransform = transform;
		}
	}
}
