/*
 * Each public method replaces the current scene with one of four scenes loaded by name; the class
 * keeps no state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class instructions_display : MonoBehaviour {

	public void _Enfance () {
		SceneManager.LoadScene ("Soirée");
	}

	public void _Montagne () {
		SceneManager.LoadScene ("Bien être");
	}

	public void _Estival () {
		SceneManager.LoadScene ("Sport");
	}

	public void _Printemps () {
		SceneManager.LoadScene ("Printemps");
	}
}
