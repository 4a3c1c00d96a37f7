/*
 * Drives the example's Host with click strings and checks the view text it returns afterwards, or
 * the console text it prints. Each call to play builds a fresh Host, so every assertion starts
 * from the Menu scene with a blank pyramid. Tests cannot run in parallel, because the scene, the
 * selection and the console are static and shared. The scenes helper checks which scene loads, and
 * the validation helper checks which panels a theme's pyramid leaves shown.
 */
using Xunit;

// The stand-in's scene, selection and console are shared: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class Tests {
	/// <summary>
	/// This is the view of a pyramid whose six images all hold the "-" sprite.
	/// </summary>
	const string blank = "pyramid=-,-/-,-/-,-";

	// The clicks, through the example's host; what the player sees after the last.
	static string play (params string[] clicks) {
		// The Host constructor reloads "Menu", which resets the shared scene; the selected button
		// is not reset.
		Host host = new Host ();
		foreach (string click in clicks)
			host.click (click);
		return host.view ();
	}

	/// <summary>
	/// Console.Out is restored in finally, so a click that throws does not leave later tests
	/// writing into a discarded writer; Debug.Log writes to Console.Error, so its output is never
	/// captured here.
	/// </summary>
	static string printed (params string[] clicks) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			play (clicks);
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	/// <summary>
	/// Each case clicks "_Play" first and then the case's click, and asserts only the scene prefix
	/// of the view.
	/// </summary>
	static void scenes (params (string click, string scene)[] cases) {
		foreach (var (click, scene) in cases)
			Assert.StartsWith ($"scene={scene} |", play ("_Play", click));
	}

	[Fact]
	public void menu_loads_its_scenes_quits_and_opens_the_schools () {
		scenes (("_Play", "Quizz"), ("_Settings", "Settings"), ("Product", "Product"), ("_Credits", "Credits"), ("_Menu", "Menu"));
		Assert.Contains ("Application.Quit", printed ("_Quit"));
		Assert.Contains ("Application.OpenURL: http://www.school.example/", printed ("_Selrotia"));
		Assert.Contains ("Application.OpenURL: http://www.college.example/", printed ("_Galvario"));
	}

	[Fact]
	public void theme_choice_loads_each_instructions_and_the_menu () {
		scenes (("_Instru_soiree", "instru_soiree"), ("_Instru_bien_etre", "instru_bien_etre"), ("_Instru_sport", "instru_sport"),
			("_Instru_printemps", "instru_printemps"), ("Product_choice._Menu", "Menu"));
	}

	[Fact]
	public void instructions_load_each_theme () {
		scenes (("_Enfance", "Soirée"), ("_Montagne", "Bien être"), ("_Estival", "Sport"), ("_Printemps", "Printemps"));
	}

	[Fact]
	public void right_answer_shows_skip_and_skip_moves_to_the_next_question () {
		// answer_2 is the answer that Host sets in valid_01, so choosing it shows skip and leaves
		// the scene and the clips unchanged.
		Assert.Equal ($"scene=Menu | {blank} | shown=skip | clips=Question1:-,Question2:-,Question3:-", play ("get_user_input=answer_2"));
		Assert.EndsWith ("clips=Question1:Question1_out,Question2:Question2_in,Question3:-", play ("_Skip"));
		// The second skip plays Question1_out on Question2 and Question2_in on Question3, moving
		// the queue on by one panel.
		Assert.EndsWith ("clips=Question1:Question1_out,Question2:Question1_out,Question3:Question2_in", play ("_Skip", "_Skip"));
	}

	[Fact]
	public void wrong_answer_hides_skip () {
		Assert.Contains ("| shown= |", play ("get_user_input=answer_2", "get_user_input=answer_1"));
	}

	[Fact]
	public void animation_plays_the_first_two_questions () {
		Assert.EndsWith ("clips=Question1:Question1_out,Question2:Question2_in,Question3:-", play ("animationUI"));
	}

	[Fact]
	public void pyramid_starts_blank_fills_row_by_row_and_toggles_its_panels () {
		Assert.Equal ($"scene=Menu | {blank} | shown= | clips=Question1:-,Question2:-,Question3:-", play ());
		// A single press fills both cells of the top row.
		Assert.Contains ("pyramid=rose,rose/-,-/-,- | shown= |", play ("Press_button=rose"));
		// The validate panel appears only once all three rows are filled.
		Assert.Contains ("pyramid=rose,rose/sauge,sauge/menthe,menthe | shown=validate |", play ("Press_button=rose", "Press_button=sauge", "Press_button=menthe"));
		Assert.Contains ("| shown=info,synthesis |", play ("info", "synthese"));
		// Clicking info and synthese a second time hides both panels again.
		Assert.Contains ("| shown= |", play ("info", "synthese", "info", "synthese"));
		Assert.StartsWith ("scene=Menu |", play ("_Estival", "menu"));
	}

	[Fact]
	public void full_pyramid_takes_no_more_and_reset_empties_it () {
		string[] full = { "Press_button=rose", "Press_button=sauge", "Press_button=menthe" };
		// A fourth press leaves the whole view unchanged.
		Assert.Equal (play (full), play ([.. full, "Press_button=vanille"]));
		Assert.Contains ($"{blank} | shown= |", play ([.. full, "reset"]));
	}

	/// <summary>
	/// Clicks the theme, presses each ingredient in turn, then clicks the check handler; an empty
	/// result means only validate is shown, while ",won" or ",lost" adds that panel in the view's
	/// order.
	/// </summary>
	static void validation (string theme, string check, string result, params string[] ingredients) {
		Assert.Contains ($"| shown=validate{result} |", play ([theme, .. ingredients.Select (name => "Press_button=" + name), check]));
	}

	[Fact]
	public void each_theme_is_won_with_its_pyramid_in_any_order () {
		validation ("_Enfance", "validate", ",won", "chypré", "vanille", "citron");
		validation ("_Montagne", "bien_etre", ",won", "sauge", "cologne", "lavande");
		validation ("_Estival", "sport", ",won", "fougère", "linalol", "menthe");
	}

	[Fact]
	public void soiree_and_sport_are_won_with_either_ingredient_of_a_row () {
		validation ("_Enfance", "validate", ",won", "coumarine", "orientale", "rose");
		// Citron counts in both the top and the bottom row, so the same ingredient can win twice.
		validation ("_Estival", "sport", ",won", "citron", "cologne", "citron");
		validation ("_Estival", "sport", ",won", "cologne", "citron", "linalol");
	}

	[Fact]
	public void each_theme_is_lost_on_a_wrong_pyramid_and_does_nothing_in_another_scene () {
		validation ("_Enfance", "validate", ",lost", "chypré", "vanille", "vanille");
		validation ("_Montagne", "bien_etre", ",lost", "cologne", "lavande", "menthe");
		validation ("_Estival", "sport", ",lost", "fougère", "linalol", "vanille");
		validation ("_Estival", "sport", ",lost", "fougère", "citron", "vanille");
		// A check handler from another theme shows neither won nor lost.
		validation ("_Estival", "validate", "", "chypré", "vanille", "citron");
		validation ("_Enfance", "bien_etre", "", "sauge", "cologne", "lavande");
		validation ("_Enfance", "sport", "", "fougère", "linalol", "menthe");
	}
}
