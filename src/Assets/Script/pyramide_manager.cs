/*
 * Builds a three-level pyramid of paired images from button presses and checks it against a
 * scene-specific answer. Press_button fills the highest level whose left image still holds
 * obj_null, putting the same sprite from fruitz in both halves, and shows validate_result once the
 * bottom level is filled. Awake sets every slot to NON_VISIBLE, so presses fill nothing until
 * reset has put obj_null in the slots, unless both fields hold the same sprite. validate,
 * bien_etre and sport read the right-hand names and show the win or lose panel only when the
 * active scene matches their own.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class pyramide_manager : MonoBehaviour {

	public GameObject topg;
	public GameObject topd;

	public GameObject midg;
	public GameObject midd;

	public GameObject botg;
	public GameObject botd;

	public GameObject pinthese;
	public GameObject pinfo;

	public GameObject validate_result;
	public GameObject validate_panel;
	public GameObject lose_panel;


	private GameObject user_input;
	public Sprite obj_null;
	public Sprite NON_VISIBLE;
	public Sprite[] fruitz;

	void Awake() {
		pinfo.SetActive (false);
		pinthese.SetActive (false);

		topg.gameObject.GetComponent<Image>().sprite = NON_VISIBLE;
		topd.gameObject.GetComponent<Image>().sprite = NON_VISIBLE;
		midg.gameObject.GetComponent<Image>().sprite = NON_VISIBLE;
		midd.gameObject.GetComponent<Image>().sprite = NON_VISIBLE;
		botg.gameObject.GetComponent<Image>().sprite = NON_VISIBLE;
		botd.gameObject.GetComponent<Image>().sprite = NON_VISIBLE;
	}

	/// <summary>
	/// Linear search by name; the first match wins and null is returned when no sprite in fruitz
	/// has that name.
	/// </summary>
	Sprite get_sprite(string name) {
		foreach (Sprite sp in fruitz) {
			if (sp.name == name)
				return sp;
		}
		return null;
	}

	public void Press_button() {
		GameObject current = EventSystem.current.currentSelectedGameObject;
		// The pressed button's first child must carry an Image; that image's sprite name is the
		// key looked up in fruitz.
		Sprite s = current.transform.GetChild (0).gameObject.GetComponent<Image>().sprite;
		Debug.Log ("pressed");
		Debug.Log (s.name);


		// A level counts as empty only while its left image holds exactly obj_null; when all three
		// are filled, further presses change nothing.
		if (topg.gameObject.GetComponent<Image> ().sprite == obj_null) {
			
			topg.gameObject.GetComponent<Image> ().sprite = get_sprite(s.name); 
			topd.gameObject.GetComponent<Image> ().sprite = get_sprite(s.name); 

		} else if (midg.gameObject.GetComponent<Image> ().sprite == obj_null) {
			
			midg.gameObject.GetComponent<Image> ().sprite = get_sprite(s.name); 
			midd.gameObject.GetComponent<Image> ().sprite = get_sprite(s.name); 

		} else if (botg.gameObject.GetComponent<Image> ().sprite == obj_null) {
			
			botg.gameObject.GetComponent<Image> ().sprite = get_sprite(s.name); 
			botd.gameObject.GetComponent<Image> ().sprite = get_sprite(s.name); 
			validate_result.SetActive (true);

		}
	}

	public void info () {
		if (pinfo.activeSelf) {
			pinfo.SetActive (false);
		} else {
			pinfo.SetActive (true);
		}
	}

	public void synthese () {
		if (pinthese.activeSelf) {
			pinthese.SetActive (false);
		} else {
			pinthese.SetActive (true);
		}
	}

	/// <summary>
	/// Restores every slot to obj_null so Press_button can fill again from the top; the win, lose,
	/// info and synthesis panels are left as they are.
	/// </summary>
	public void reset() {
		topg.gameObject.GetComponent<Image>().sprite = obj_null;
		midg.gameObject.GetComponent<Image>().sprite = obj_null;
		botg.gameObject.GetComponent<Image>().sprite = obj_null;
		topd.gameObject.GetComponent<Image>().sprite = obj_null;
		midd.gameObject.GetComponent<Image>().sprite = obj_null;
		botd.gameObject.GetComponent<Image>().sprite = obj_null;
		validate_result.SetActive (false);
	}

	public void menu() {
		SceneManager.LoadScene ("Menu");
	}

	/// <summary>
	/// Sums the entries; each validation loop adds at most 1 per ingredient, so a total of 3 means
	/// all three were found.
	/// </summary>
	public int _success(int[] array) {
		int count = 0;
		foreach (int i in array) {
			count += i;
		}
		return count;
	}

	/// <summary>
	/// Each loop stops at its first hit, so result[i] is 0 or 1 and order of levels does not
	/// matter, e.g. vanille, chypré, coumarine gives {1,1,1} and shows validate_panel.
	/// </summary>
	public void validate() {
		string[] obj = new string[3];
		obj[0] = topd.GetComponent<Image> ().sprite.name;
		obj[1] = midd.GetComponent<Image> ().sprite.name;
		obj[2] = botd.GetComponent<Image> ().sprite.name;
		int[] result = new int[3];
		string[] accepted = new string[3] {"orientale", "vanille", "coumarine"};
		string[] also_accepted = new string[3] {"chypré", "rose", "citron"};
		// In any other scene neither panel is shown.
		if (SceneManager.GetActiveScene ().name == "Soirée") {
			foreach (string str in obj) {
				if (str == accepted[0] || str == also_accepted[0]) {
					result[0]++;
					break;
				}
			}
			foreach (string str in obj) {
				if (str == accepted[1] || str == also_accepted[1]) {
					result[1]++;
					break;
				}
			}
			foreach (string str in obj) {
				if (str == accepted[2] || str == also_accepted[2]) {
					result[2]++;
					break;
				}
			}
			if (_success(result) == 3)
				validate_panel.SetActive (true);
			else
				lose_panel.SetActive (true);
		}
	}

	/// <summary>
	/// Same check with no alternatives: the three exact names must all be present, in any order.
	/// </summary>
	public void bien_etre() {
		string[] obj = new string[3];
		obj[0] = topd.GetComponent<Image> ().sprite.name;
		obj[1] = midd.GetComponent<Image> ().sprite.name;
		obj[2] = botd.GetComponent<Image> ().sprite.name;
		int[] result = new int[3];
		string[] accepted = new string[3] {"cologne", "lavande", "sauge"};
		if (SceneManager.GetActiveScene ().name == "Bien être") {
			foreach (string str in obj) {
				if (str == accepted[0]) {
					result[0]++;
					break;
				}
			}
			foreach (string str in obj) {
				if (str == accepted[1]) {
					result[1]++;
					break;
				}
			}
			foreach (string str in obj) {
				if (str == accepted[2]) {
					result[2]++;
					break;
				}
			}
			if (_success(result) == 3)
				validate_panel.SetActive (true);
			else
				lose_panel.SetActive (true);
		}
	}

	/// <summary>
	/// citron can satisfy both the second and third ingredient, so the second check removes the
	/// slot it used before the third check runs.
	/// </summary>
	public void sport() {
		string[] obj = new string[3];
		obj[0] = topd.GetComponent<Image> ().sprite.name;
		obj[1] = midd.GetComponent<Image> ().sprite.name;
		obj[2] = botd.GetComponent<Image> ().sprite.name;

		Debug.Log(obj[0] + " " + obj[1] + " " + obj[2]);

		int[] result = new int[3];
		string[] accepted = new string[3] {"fougère", "citron", "menthe"};
		string[] also_accepted = new string[3] {"cologne", "linalol", "citron"};
		if (SceneManager.GetActiveScene ().name == "Sport") {
			foreach (string str in obj) {
				if (str == accepted[0] || str == also_accepted[0]) {
					result[0]++;
					break;
				}
			}
			foreach (string str in obj) {
				// && binds tighter than ||: linalol always counts, citron counts only if no slot
				// holds linalol. E.g. fougère, citron, citron: the first citron is taken and
				// nulled, the second fills the third ingredient, so the player wins; with fougère,
				// citron and any third name other than menthe or citron, the third check fails.
				if (str == also_accepted[1] || str == accepted[1] && System.Array.IndexOf (obj, also_accepted[1]) < 0) {
					result[1]++;
					obj[System.Array.IndexOf (obj, str)] = null;
					break;
				}
			}
			foreach (string str in obj) {
				if (str == accepted[2] || str == also_accepted[2]) {
					result[2]++;
					break;
				}
			}
			if (_success(result) == 3)
				validate_panel.SetActive (true);
			else
				lose_panel.SetActive (true);
		}
		
	}
}
