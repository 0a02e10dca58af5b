/*
 * Keeps the attached GameObject alive across scene loads from its Awake call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DontDesTroyGameObject : MonoBehaviour {

	void Awake () {
		DontDestroyOnLoad(gameObject);
	}
}
