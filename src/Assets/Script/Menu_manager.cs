/*
 * Each public, parameterless method either loads one scene by name, replacing the current scene,
 * or closes the application, or opens a fixed web page in the system browser; no state is kept
 * between calls.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class Menu_manager : MonoBehaviour {
	
	public void _Settings () {
	// LoadScene by name only works for scenes added to the build settings; a missing name logs an
	// error and the current scene stays.
	SceneManager.LoadScene ("Settings");
	}

	public void _Play () {
		SceneManager.LoadScene ("Quizz");
	}

	public void _Quit() {
		Application.Quit ();
	}

	public void Product() {
		SceneManager.LoadScene ("Product");
	}

	public void _Credits() {
		SceneManager.LoadScene ("Credits");
	}

	public void _Menu() {
		SceneManager.LoadScene ("Menu");
	}

	public void _Selrotia() {
		Application.OpenURL ("http://www.school.example/");
	}

	public void _Galvario() {
		Application.OpenURL ("http://www.college.example/");
	}
}
