/*
 * Each public method replaces the current scene with one named scene: the menu, or one of four
 * instruction scenes; the class keeps no state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class Product_choice : MonoBehaviour {

	public void _Menu() {
		SceneManager.LoadScene ("Menu");
	}
	
	public void _Instru_soiree() {
		SceneManager.LoadScene ("instru_soiree");
	}

	public void _Instru_bien_etre() {
		SceneManager.LoadScene ("instru_bien_etre");
	}

	public void _Instru_sport() {
		SceneManager.LoadScene ("instru_sport");
	}

	public void _Instru_printemps() {
		SceneManager.LoadScene ("instru_printemps");
	}
}
