/*
 * Keeps its object alive across scene loads and clears Messenger listeners when disabled.
 */
using UnityEngine;

public sealed class MessengerHelper : MonoBehaviour
{
	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void OnDisable()
	{
		Messenger.Cleanup();
	}
}
