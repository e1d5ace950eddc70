/*
 * Shows tutorial speech bubbles on a canvas as click-driven sequences. aparecerBocadillo takes a
 * step id such as "0_0" and stores it. On the first step of a sequence it creates a bubble from
 * bocata or bocata_invert, and on later steps it only changes the existing bubble's text. Update
 * then moves from the stored id to the next step on each left click, or destroys the bubble at a
 * sequence's last step. The tut flags record which sequences have been shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour {

	/// <summary>
	/// tut0, tut1 and tut2 become true when steps 0_5, 1_0 and 2_3 are shown.
	/// </summary>
	public bool tut0, tut1, tut2, tut3;
	public Canvas canvas;
	public GameObject bocata, bocata_invert;
	/// <summary>
	/// The single bubble on screen; the later steps of a sequence reuse it, so the sequence's first
	/// step must run before them.
	/// </summary>
	GameObject bubble;
	/// <summary>
	/// Current step; Update reads it on every click to choose what comes next.
	/// </summary>
	string id;

	#region literals
	private static string TEXTO_BOCATA_0_0 = "Oh My. My first business, a hotel. This is going to be an interesting journey.\n[Click to continue]";
	private static string TEXTO_BOCATA_0_1 = "It seems like our first guest is already here. Guests will be arriving to the hotel every certain seconds. That is something we can upgrade.";
	private static string TEXTO_BOCATA_0_2 = "You have an upgrades button down here. This way the business will go much better.";
	private static string TEXTO_BOCATA_0_3 = "Every guest pays a price for renting the room and spends a certain amount of time on it. Again, we can improve this situation by upgrading.";
	private static string TEXTO_BOCATA_0_4 = "Of course, you have a button to acquire a new room and keep growing.\nWe are gonna be huge, man.";
	private static string TEXTO_BOCATA_0_5 = "Let's just adquire a new room for renting. Then, we will wait for guests to come and keep growing our business.";
	private static string TEXTO_BOCATA_1_0 = "Did you know that you can switch between business? That way, you can expand your empire!";
	private static string TEXTO_BOCATA_2_0 = "Let me give you a little explanation about your orchard.";
	private static string TEXTO_BOCATA_2_1 = "Each square is a portion of ground you can plant. But first, you need to buy them. Click a sector to buy it.";
	private static string TEXTO_BOCATA_2_2 = "Click on the sector you own to plant it. When the time passes and it's grown, click on it to collect it.";
	private static string TEXTO_BOCATA_2_3 = "Easy, right? Click on a sector you don't own to buy it. Click to plant it. Click to gather it when it's grown.";
	private static string TEXTO_BOCATA_3_0 = "Click on the gold mine to gather gold.";
	#endregion

	#region posiciones
	//estas son las posiciones relativas de los bocadillos. si los inventeis tendreis q ajustarlas
	private static Vector2 pos0 = new Vector2 (163.53f, 205.60f);
	private static Vector2 pos1 = new Vector2 (866.09f, 346.20f);
	private static Vector2 pos2 = new Vector2 (174.41f, 286.73f);
	private static Vector2 pos3 = new Vector2 (684.80f, 42.80f);
	#endregion

	void Start () {
	}

	/// <summary>
	/// Sequence 0 runs from 0_0 to 0_5 and sequence 2 from 2_0 to 2_3, one step per click. 1_0 and
	/// 3_0 are single steps closed by the next click.
	/// </summary>
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			switch (id) {
			case "0_0":
				aparecerBocadillo ("0_1");
				break;
			case "0_1":
				aparecerBocadillo ("0_2");
				break;
			case "0_2":
				aparecerBocadillo ("0_3");
				break;
			case "0_3":
				aparecerBocadillo ("0_4");
				break;
			case "0_4":
				aparecerBocadillo ("0_5");
				break;
			case "0_5":
				destruirBocata ();
				break;
			case "1_0":
				destruirBocata ();
				break;
			case "2_0":
				aparecerBocadillo ("2_1");
				break;
			case "2_1":
				aparecerBocadillo ("2_2");
				break;
			case "2_2":
				aparecerBocadillo ("2_3");
				break;
			case "2_3":
				destruirBocata ();
				break;
			case "3_0":
				destruirBocata ();
				break;
			}
		}
	}


	public void aparecerBocadillo (string id) {
		// The parameter shares the field's name, so this.id is needed to store it.
		this.id = id;
		switch (id) {
		case "0_0":
			// The spawn position is replaced: once the bubble is parented under the canvas,
			// anchoredPosition places it at pos0 relative to that canvas.
			bubble = Instantiate (bocata, pos0, Quaternion.identity) as GameObject;
			bubble.GetComponentInChildren<Text>().text = TEXTO_BOCATA_0_0;
			bubble.transform.SetParent (canvas.transform);
			bubble.GetComponent<RectTransform> ().anchoredPosition = pos0;
			break;
		case "0_1":
			// Only swaps the text, so bubble must still hold the one created in step 0_0.
			bubble.GetComponentInChildren<Text>().text = TEXTO_BOCATA_0_1;
			bubble.GetComponent<RectTransform> ().anchoredPosition = pos0;
			break;
		case "0_2":
			bubble.GetComponentInChildren<Text>().text = TEXTO_BOCATA_0_2;
			bubble.GetComponent<RectTransform> ().anchoredPosition = pos0;
			break;
		case "0_3":
			bubble.GetComponentInChildren<Text>().text = TEXTO_BOCATA_0_3;
			bubble.GetComponent<RectTransform> ().anchoredPosition = pos0;
			break;
		case "0_4":
			bubble.GetComponentInChildren<Text>().text = TEXTO_BOCATA_0_4;
			bubble.GetComponent<RectTransform> ().anchoredPosition = pos0;
			break;
		case "0_5":
			bubble.GetComponentInChildren<Text>().text = TEXTO_BOCATA_0_5;
			bubble.GetComponent<RectTransform> ().anchoredPosition = pos0;
			// Marks sequence 0 as seen when its last step appears, before the closing click.
			tut0 = true;
			break;
		case "1_0":
			// A single step using the inverted prefab at pos1; tut1 is set as soon as it appears.
			bubble = Instantiate (bocata_invert, pos1, Quaternion.identity) as GameObject;
			bubble.GetComponentInChildren<Text>().text = TEXTO_BOCATA_1_0;
			bubble.transform.SetParent (canvas.transform);
			bubble.GetComponent<RectTransform> ().anchoredPosition = pos1;
			tut1 = true;
			break;
		case "2_0":
			bubble = Instantiate (bocata, pos2, Quaternion.identity) as GameObject;
			bubble.GetComponentInChildren<Text>().text = TEXTO_BOCATA_2_0;
			bubble.transform.SetParent (canvas.transform);
			bubble.GetComponent<RectTransform> ().anchoredPosition = pos2;
			break;
		case "2_1":
			bubble.GetComponentInChildren<Text>().text = TEXTO_BOCATA_2_1;
			bubble.GetComponent<RectTransform> ().anchoredPosition = pos2;
			break;
		case "2_2":
			bubble.GetComponentInChildren<Text>().text = TEXTO_BOCATA_2_2;
			bubble.GetComponent<RectTransform> ().anchoredPosition = pos2;
			break;
		case "2_3":
			bubble.GetComponentInChildren<Text>().text = TEXTO_BOCATA_2_3;
			bubble.GetComponent<RectTransform> ().anchoredPosition = pos2;
			tut2 = true;
			break;
		case "3_0":
			// The last single step also uses the inverted prefab, placed at pos3.
			bubble = Instantiate (bocata_invert, pos3, Quaternion.identity) as GameObject;
			bubble.GetComponentInChildren<Text>().text = TEXTO_BOCATA_3_0;
			bubble.transform.SetParent (canvas.transform);
			bubble.GetComponent<RectTransform> ().anchoredPosition = pos3;
			break;
		}
	}

	/// <summary>
	/// Removes the bubble's GameObject; the next first step creates a fresh one.
	/// </summary>
	void destruirBocata () {
		Destroy (bubble);
	}
}
