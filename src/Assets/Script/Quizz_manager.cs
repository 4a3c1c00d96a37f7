/*
 * Runs a quiz screen: a clicked answer is right when the selected object's name equals valid_01,
 * which shows or hides the skip control, and skipping slides the current question panel out and
 * the next one in, advancing skip_id.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class Quizz_manager : MonoBehaviour {

	public string valid_01;
	public GameObject skip_obj;
	public GameObject []panel_question;

	private string result_str;
	private string user_input;
	private int skip_id;

	private void translate_panel_right(GameObject obj) {
		obj.GetComponent<Animation>().Play("Question1_out");
	}

	private void translate_panel_left(GameObject obj) {
		obj.GetComponent<Animation>().Play("Question2_in");
	}

	public void get_user_input() {
		user_input = EventSystem.current.currentSelectedGameObject.name;
		result_str = user_input == valid_01 ? "OK" : "KO";
		if (result_str == "OK") {
			skip_obj.SetActive (true);
		} else {
			skip_obj.SetActive (false);
		}
		Debug.Log ("get_user_input");
	}
	
	/// <summary>
	/// Requires skip_id + 1 to be a valid index into panel_question, since both the current and the
	/// next panel are animated.
	/// </summary>
	public void _Skip() {
		translate_panel_right (panel_question[skip_id]);
		translate_panel_left (panel_question[skip_id + 1]);
		skip_id++;
	}
}
