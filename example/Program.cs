// The host's part, which Unity plays in the game: it builds what the scenes hold, as the inspector sets it,
// and each argument is a click: HANDLER, or HANDLER=BUTTON to select that button first.
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Builds one host, prints its view, then clicks each argument in turn and prints the view after
// it, so the output has one line more than there are arguments; for example, the single argument
// "_Play" prints a "start: ..." line and then a "_Play: ..." line.
Host host = new Host ();
Console.WriteLine ("start: " + host.view ());
foreach (string arg in args) {
	host.click (arg);
	Console.WriteLine (arg + ": " + host.view ());
}

public class Host {
	/// <summary>
	/// Each name becomes a Sprite of that name in pyramid.fruitz, in this order, and also a button
	/// of the same name that click can select.
	/// </summary>
	static readonly string[] ingredients = { "orientale", "vanille", "coumarine", "chypré", "rose", "citron", "cologne", "lavande", "sauge", "fougère", "menthe", "linalol" };
	/// <summary>
	/// Each name here and in hidden must be a public field of pyramide_manager, because the
	/// constructor assigns them by reflection; GetField returns null for an unknown name, and
	/// SetValue then throws.
	/// </summary>
	static readonly string[] shown = { "topg", "topd", "midg", "midd", "botg", "botd", "pinthese", "pinfo" };
	static readonly string[] hidden = { "validate_result", "validate_panel", "lose_panel" };
	/// <summary>
	/// Holds the three answer buttons and one button per ingredient; click finds them by name, and
	/// the first match wins.
	/// </summary>
	readonly List<GameObject> buttons = new List<GameObject> ();
	/// <summary>
	/// The order matters: a handler named without a script runs on the first script here that
	/// declares it.
	/// </summary>
	readonly MonoBehaviour[] scripts;
	readonly Quizz_manager quiz;
	readonly pyramide_manager pyramid;

	/// <summary>
	/// The canvas is active, so the stub calls each script's Awake as soon as it is added, before
	/// its fields are set; the board stays inactive until the end so that pyramide_manager's Awake
	/// runs only after all its parts and sprites exist.
	/// </summary>
	public Host () {
		SceneManager.LoadScene ("Menu");
		GameObject ui = new GameObject ("Canvas");
		quiz = ui.AddComponent<Quizz_manager> ();
		quiz.valid_01 = "answer_2";
		buttons.AddRange (new[] { "answer_1", "answer_2", "answer_3" }.Select (name => new GameObject (name)));
		quiz.skip_obj = new GameObject ("skip");
		// Skip starts hidden, so it appears in the view only once a script activates it.
		quiz.skip_obj.SetActive (false);
		quiz.panel_question = new[] { "Question1", "Question2", "Question3" }.Select (name => new GameObject (name)).ToArray ();
		// Each question panel gets an Animation, so the view can show the last clip played on it.
		foreach (GameObject panel in quiz.panel_question)
			panel.AddComponent<Animation> ();

		GameObject board = new GameObject ("Pyramide");
		board.SetActive (false);
		pyramid = board.AddComponent<pyramide_manager> ();
		foreach (string name in shown.Concat (hidden)) {
			GameObject part = new GameObject (name);
			part.AddComponent<Image> ();
			part.SetActive (shown.Contains (name));
			typeof (pyramide_manager).GetField (name).SetValue (pyramid, part);
		}
		// Both fields share one sprite named "-", so any image holding it prints as "-".
		pyramid.obj_null = pyramid.NON_VISIBLE = new Sprite { name = "-" };
		pyramid.fruitz = ingredients.Select (name => new Sprite { name = name }).ToArray ();
		foreach (Sprite sprite in pyramid.fruitz) {
			// Each ingredient button's first child is an icon whose Image holds that ingredient's
			// sprite.
			GameObject button = new GameObject (sprite.name), icon = new GameObject ("icon");
			icon.AddComponent<Image> ().sprite = sprite;
			icon.transform.SetParent (button.transform);
			buttons.Add (button);
		}
		scripts = new MonoBehaviour[] { ui.AddComponent<Menu_manager> (), ui.AddComponent<Product_choice> (), ui.AddComponent<instructions_display> (), quiz, ui.AddComponent<animation_manager> (), pyramid, ui.AddComponent<win_comb> () };
		// Activating the board now runs pyramide_manager's deferred Awake.
		board.SetActive (true);
	}

	// HANDLER runs on the first script that has it; SCRIPT.HANDLER on that script.
	public void click (string arg) {
		// Split with a count of 2 keeps any later '=' inside the button name; for example,
		// "Product_choice._Menu" gives path ["Product_choice", "_Menu"], and "Press_button=rose"
		// gives part ["Press_button", "rose"].
		string[] part = arg.Split ('=', 2), path = part[0].Split ('.');
		// The lookup matches only public, parameterless instance methods that the script's own
		// type declares, so inherited methods are never found; the first script in order that has
		// such a method supplies the bound delegate.
		UnityAction handler = scripts.Where (script => path.Length == 1 || script.GetType ().Name == path[0])
			.Select (script => script.GetType ().GetMethod (path[^1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes)?.CreateDelegate<UnityAction> (script))
			.FirstOrDefault (found => found != null);
		GameObject button = part.Length == 2 ? buttons.Find (found => found.name == part[1]) : null;
		// A refused click prints why and runs nothing; a missing handler is reported before a
		// missing button.
		if (handler == null)
			Console.WriteLine ("refused: no script has a handler " + part[0]);
		else if (part.Length == 2 && button == null)
			Console.WriteLine ("refused: no button is named " + part[1]);
		else {
			// The selection is made before the call so that the handler can read
			// EventSystem.current; because that object is static, the selection also stays in
			// place for later clicks.
			if (button != null)
				EventSystem.current.SetSelectedGameObject (button);
			handler ();
		}
	}

	public string view () {
		// A null sprite yields an empty name, because concatenating null gives "".
		string row (GameObject left, GameObject right) => left.GetComponent<Image> ().sprite?.name + "," + right.GetComponent<Image> ().sprite?.name;
		// The labels appear under "shown" in this order, for the panels that are active.
		var panels = new[] { ("skip", quiz.skip_obj), ("info", pyramid.pinfo), ("synthesis", pyramid.pinthese), ("validate", pyramid.validate_result), ("won", pyramid.validate_panel), ("lost", pyramid.lose_panel) };
		return $"scene={SceneManager.GetActiveScene ().name} | pyramid={row (pyramid.topg, pyramid.topd)}/{row (pyramid.midg, pyramid.midd)}/{row (pyramid.botg, pyramid.botd)}"
			+ " | shown=" + string.Join (",", panels.Where (panel => panel.Item2.activeSelf).Select (panel => panel.Item1))
			+ " | clips=" + string.Join (",", quiz.panel_question.Select (panel => panel.name + ":" + (panel.GetComponent<Animation> ().played ?? "-")));
	}
}
