/*
 * Exposes four public methods with empty bodies, so calling any of them has no effect; the class
 * also declares four private object fields.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class win_comb : MonoBehaviour {

	private GameObject top;
	private GameObject mid;
	private GameObject bot;
	private GameObject[] fruit;

	public void enfance() {
	}

	public void montagne() {
	}

	public void estival() {
	}

	public void printemps() {
	}
}
