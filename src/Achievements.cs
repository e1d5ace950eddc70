/*
 * Tracks 29 one-time achievements, each held in a static flag that this class only ever sets from
 * false to true. Start builds the description texts from the threshold constants, then starts two
 * endless coroutines. One polls counters in Globals and the upgrade levels every 6 seconds. The
 * other passes the unlocked count to Kongregate every 20 seconds after an initial delay. Each poll
 * runs three steps in order: comprobarAchievs unlocks goals and shows a pop-up, comprobarPaneles
 * tints the per-achievement Images, and contarAchievs stores the total in Globals.nAchievements
 * for the sender. Achievement 16 is not polled and is unlocked only through raiseAchievement16.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Achievements : MonoBehaviour
{

		/// <summary>
		/// Parent for every unlock pop-up. Each clone is attached to this transform so it appears
		/// inside this UI hierarchy rather than at the scene root.
		/// </summary>
		public GameObject panelMain;
		/// <summary>
		/// Overwritten in Start with the static GameControllerHotel.game, so an Inspector value
		/// does not survive. It supplies the sound player and the upgrade components whose bar
		/// arrays define the maximum levels.
		/// </summary>
		public GameControllerHotel game;

		/// <summary>
		/// Icons placed on the pop-up, and several goals share one. guests serves both the guest
		/// and swimmer goals, maxUpgrades serves each all-upgrades goal, and money serves the
		/// hotel, pool, orchard, company and total goals.
		/// </summary>
		public Sprite days, rooms, guests, money, maxUpgrades, tracks, sectors, gatherEverything, programmers, miners, clicks, discos;

		//textos de los achievs
		public static string	txtAchiev0, txtAchiev1, txtAchiev2, txtAchiev3, txtAchiev4, txtAchiev5, txtAchiev6, txtAchiev7,
		txtAchiev8, txtAchiev9, txtAchiev10, txtAchiev11, txtAchiev12, txtAchiev13, txtAchiev14, txtAchiev15, txtAchiev16,
		txtAchiev17, txtAchiev18, txtAchiev19, txtAchiev20, txtAchiev21, txtAchiev22, txtAchiev23, txtAchiev24, txtAchiev25,
		txtAchiev26, txtAchiev27, txtAchiev28;

		/// <summary>
		/// Lifetime in seconds of each pop-up clone, passed as the delay to every Destroy call in
		/// this class.
		/// </summary>
		private int tiempoPanel = 7;

		/// <summary>
		/// Template that every pop-up is cloned from. It must carry a PanelAchievementUnlocked
		/// component with icon and texto, and its local position is reused as each clone's anchored
		/// position.
		/// </summary>
		public GameObject panelAchievementUnlocked;

		/// <summary>
		/// Tint with alpha 0.75 for the row of an unlocked achievement. comprobarPaneles chooses
		/// between this and notAchieved on every pass.
		/// </summary>
		private Color achieved = new Color(0.484375F, 0.9296875F, 0.5625F, 0.75F);
		/// <summary>
		/// Tint for rows still locked; every panel gets one of the two colours on each pass, so an
		/// Inspector colour is replaced after the first poll.
		/// </summary>
		private Color notAchieved = new Color(0.796875F, 0.234375F, 0.140625F, 0.859375F);

		//variables de control de achievments
		public static bool achiev0, achiev1, achiev2, achiev3, achiev4, achiev5, achiev6, achiev7,
		achiev8, achiev9, achiev10, achiev11, achiev12, achiev13, achiev14, achiev15, achiev16,
		achiev17, achiev18, achiev19, achiev20, achiev21, achiev22, achiev23, achiev24, achiev25,
		achiev26, achiev27, achiev28;

		//constantes de los achievs
		private static int NDIAS_ACHIEV_0 = 3;
		/// <summary>
		/// Thresholds are inclusive because every test uses &gt;=. With NDIAS_ACHIEV_1 = 10, the
		/// goal unlocks on the first poll where Globals.dia reads 10 or more. Start embeds these
		/// values in the texts, so editing one keeps goal and wording in step.
		/// </summary>
		private static int NDIAS_ACHIEV_1 = 10;
		private static int NROOMS_ACHIEV_2 = 12;
		/// <summary>
		/// Compared with Globals.nGuests, so whether this counts guests over time or at one moment
		/// depends on how that counter is kept.
		/// </summary>
		private static int NGUESTS_ACHIEV_3 = 500;
		/// <summary>
		/// Hotel earnings goals 4 and 5 both read Globals.dineroGanadoHotel. A jump past both
		/// values between two polls unlocks both in the same pass.
		/// </summary>
		private static int MONEY_ACHIEV_4 = 500000;
		private static int MONEY_ACHIEV_5 = 50000000;

		/// <summary>
		/// Compared with Globals.nadadoresDentro as read at the poll moment, not with a peak value.
		/// </summary>
		private static int SWIM_ACHIEV_8 = 12;
		private static int MONEY_ACHIEV_9 = 1000000;
		private static int MONEY_ACHIEV_10 = 15000000;

		/// <summary>
		/// This constant and the three below are public, unlike the rest. MONEY_ACHIEV_16 is only
		/// used for the text, because raiseAchievement16 unlocks without testing any amount.
		/// </summary>
		public static int SECTORS_ACHIEV_12 = 50;
		public static int MONEY_ACHIEV_14 = 2000000;
		public static int MONEY_ACHIEV_15 = 10000000;

		public static int MONEY_ACHIEV_16 = 200000;

		/// <summary>
		/// Compared with Globals.programadores at each poll.
		/// </summary>
		private static int PROGRAMMERS_ACHIEV_17 = 24;
		private static int MONEY_ACHIEV_19 = 50000000;
		private static int MONEY_ACHIEV_20 = 500000000;

		/// <summary>
		/// Compared with Globals.nMineros at each poll.
		/// </summary>
		private static int MINERS_ACHIEV_21 = 31;
		private static int MONEY_ACHIEV_23 = 500000;
		private static int MONEY_ACHIEV_24 = 250000000;
		/// <summary>
		/// Formatted through Utils.representarNumero in its text, like the money amounts, while the
		/// other counts are printed as plain integers.
		/// </summary>
		private static int DISCOS_ACHIEV_25 = 1000;
		/// <summary>
		/// These two totals are floats. 3000000000 exceeds int's maximum of 2147483647, so
		/// MONEY_ACHIEV_28 could not be an int literal.
		/// </summary>
		private static float MONEY_ACHIEV_27 = 1000000000f;
		private static float MONEY_ACHIEV_28 = 3000000000f;

		/// <summary>
		/// One Image per achievement, numbered to match the achievN flag. comprobarPaneles
		/// recolours panelN from achievN, so all 29 must be assigned in the Inspector for that pass
		/// to complete.
		/// </summary>
		public Image panel0;
		public Image panel1;
		public Image panel2;
		public Image panel3;
		public Image panel4;
		public Image panel5;
		public Image panel6;
		public Image panel7;
		public Image panel8;
		public Image panel9;
		public Image panel10;
		public Image panel11;
		public Image panel12;
		public Image panel13;
		public Image panel14;
		public Image panel15;
		public Image panel16;
		public Image panel17;
		public Image panel18;
		public Image panel19;
		public Image panel20;
		public Image panel21;
		public Image panel22;
		public Image panel23;
		public Image panel24;
		public Image panel25;
		public Image panel26;
		public Image panel27;
		public Image panel28;

		/// <summary>
		/// Runs once before the first frame: it takes the shared controller, builds all 29 texts,
		/// and starts both coroutines. The texts are ready long before the first poll at about 6
		/// seconds, which matters because each pop-up copies its text.
		/// </summary>
		void Start ()
		{
				game = GameControllerHotel.game;
				// Day, room, guest, swimmer, sector, programmer and miner counts are joined as
				// plain integers. Money amounts and the record count go through
				// Utils.representarNumero for display.
				txtAchiev0 = "Reach Day " + NDIAS_ACHIEV_0 + ".";
				txtAchiev1 = "Reach Day " + NDIAS_ACHIEV_1 + ".";
				txtAchiev2 = "Acquire  " + NROOMS_ACHIEV_2 + " hotel rooms.";
				txtAchiev3 = "Have a total of  " + NGUESTS_ACHIEV_3 + " hotel guests.";
				txtAchiev4 = "Earn $" + Utils.representarNumero (MONEY_ACHIEV_4) + " with the hotel.";
				txtAchiev5 = "Earn $" + Utils.representarNumero (MONEY_ACHIEV_5) + " with the hotel.";
				// Goals 6, 7, 11, 13, 18, 22 and 26 have fixed wording with no number. Their
				// conditions depend on upgrade array lengths or a literal, not on a constant.
				txtAchiev6 = "Max up all the hotel upgrades.";
				txtAchiev7 = "Enable all the swimming pool tracks.";
				txtAchiev8 = "Have " + SWIM_ACHIEV_8 + " swimmers in the swimming pool at the same time.";
				txtAchiev9 = "Earn " + Utils.representarNumero (MONEY_ACHIEV_9) + " with the swimming pool.";
				txtAchiev10 = "Earn " + Utils.representarNumero (MONEY_ACHIEV_10) + " with the swimming pool.";
				txtAchiev11 = "Max up all the swimming pool upgrades.";
				txtAchiev12 = "Buy " + SECTORS_ACHIEV_12 + " orchard sectors.";
				txtAchiev13 = "Max up all the orchard upgrades.";
				txtAchiev14 = "Earn " + Utils.representarNumero (MONEY_ACHIEV_14) + " with the orchard.";
				txtAchiev15 = "Earn " + Utils.representarNumero (MONEY_ACHIEV_15) + " with the orchard.";
				// The text names MONEY_ACHIEV_16, but no line in this class compares anything
				// against it.
				txtAchiev16 = "Earn " + Utils.representarNumero (MONEY_ACHIEV_16) + " with a single \'Gather everything\' click.";
				txtAchiev17 = "Hire " + PROGRAMMERS_ACHIEV_17 + " programmers.";
				txtAchiev18 = "Max up all the Indie Games Company upgrades.";
				txtAchiev19 = "Earn " + Utils.representarNumero (MONEY_ACHIEV_19) + " with the Indie Games Company.";
				txtAchiev20 = "Earn " + Utils.representarNumero (MONEY_ACHIEV_20) + " with the Indie Games Company.";
				txtAchiev21 = "Have " + MINERS_ACHIEV_21 + " miners working.";
				txtAchiev22 = "Max up all the gold mine upgrades.";
				txtAchiev23 = "Earn " + Utils.representarNumero (MONEY_ACHIEV_23) + " with gold mine clicks.";
				txtAchiev24 = "Earn " + Utils.representarNumero (MONEY_ACHIEV_24) + " with the gold mine.";
				txtAchiev25 = "Sell " + Utils.representarNumero (DISCOS_ACHIEV_25) + " records.";
				txtAchiev26 = "Max up all the music studio upgrades.";
				// Goals 27 and 28 have no trailing full stop, unlike the others. The text is shown
				// exactly as built here.
				txtAchiev27 = "Reach a total of $" + Utils.representarNumero (MONEY_ACHIEV_27);
				txtAchiev28 = "Reach a total of $" + Utils.representarNumero (MONEY_ACHIEV_28);
				// Started by string name, so these strings must match the IEnumerator method names
				// exactly. Neither loop exits on its own, so both keep running while this
				// component is active.
				StartCoroutine ("comprobarAchievements");
				StartCoroutine ("submitKongregate");

		}

		//envio de datos a kongregate
		IEnumerator submitKongregate ()
		{
				// The 5-second wait plus the 20 seconds inside the loop puts the first submission
				// about 25 seconds after Start, and one every 20 seconds after that.
				yield return new WaitForSeconds (5);
				while (true) {
						yield return new WaitForSeconds (20);
						// Sends Globals.nAchievements as contarAchievs last left it under the key
						// "achievements". The first counting pass runs at about 6 seconds, well
						// before the first send at about 25.
						Kongregate.SubmitData ("achievements", Globals.nAchievements);
				}
		}

		//cada 6 segundos comprueban todos los achievs
		IEnumerator comprobarAchievements ()
		{
				// Endless polling loop: one full check, recolour and recount about every 6
				// seconds.
				while (true) {
						// The wait comes before the work, so nothing is checked at startup. The
						// first pass happens about 6 seconds after Start.
						yield return new WaitForSeconds (6);
						// Order matters. Unlocking first lets the recolour and the recount in this
						// same pass reflect goals just met; in the reverse order they would lag
						// one pass, about 6 seconds.
						comprobarAchievs ();
						comprobarPaneles ();
						contarAchievs ();
				}
		}

		//aqui se comprueba cada achiev
		void comprobarAchievs ()
		{
				//0
				if (!achiev0 && Globals.dia >= NDIAS_ACHIEV_0) {
						// The flag is set here and tested in the guard, so each goal fires at most
						// once and later polls skip it. If Globals.dia jumps from 2 to 10 between
						// polls, this block and the next both fire in one pass and two pop-ups
						// overlap.
						achiev0 = true;
						// Sound depends on Globals.soundAchievs, but the pop-up below is shown
						// either way.
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						// Clone the template, then reparent with worldPositionStays false. The
						// clone keeps its local values under panelMain instead of being shifted to
						// preserve its world position.
						GameObject panel0 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel0.transform.SetParent (panelMain.transform, false);
						// Copies the template's local position onto the clone's anchored position,
						// so each pop-up lands where the template sits in its layout.
						panel0.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel0.GetComponent<PanelAchievementUnlocked> ().icon.sprite = days;
						panel0.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev0;
						// A clone starts with the template's active state, so it is switched on
						// explicitly here.
						panel0.SetActive (true);
						// Removal is scheduled after tiempoPanel seconds, and nothing in this
						// class keeps a reference to the clone.
						Destroy (panel0, tiempoPanel);						
				}
				//1
				if (!achiev1 && Globals.dia >= NDIAS_ACHIEV_1) {
						achiev1 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel1 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel1.transform.SetParent (panelMain.transform, false);
						panel1.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel1.GetComponent<PanelAchievementUnlocked> ().icon.sprite = days;
						panel1.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev1;
						panel1.SetActive (true);
						Destroy (panel1, tiempoPanel);						
				}

				//2
				if (!achiev2 && Globals.currentRooms >= NROOMS_ACHIEV_2) {
						// Reads Globals.currentRooms at the moment of the poll.
						achiev2 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel2 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel2.transform.SetParent (panelMain.transform, false);
						panel2.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel2.GetComponent<PanelAchievementUnlocked> ().icon.sprite = rooms;
						panel2.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev2;
						panel2.SetActive (true);
						Destroy (panel2, tiempoPanel);						
				}
				//3
				if (!achiev3 && Globals.nGuests >= NGUESTS_ACHIEV_3) {
						// The guests goal uses the guests icon, which goal 8 shares.
						achiev3 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel3 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel3.transform.SetParent (panelMain.transform, false);
						panel3.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel3.GetComponent<PanelAchievementUnlocked> ().icon.sprite = guests;
						panel3.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev3;
						panel3.SetActive (true);
						Destroy (panel3, tiempoPanel);						
				}
				//4
				if (!achiev4 && Globals.dineroGanadoHotel >= MONEY_ACHIEV_4) {
						achiev4 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel4 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel4.transform.SetParent (panelMain.transform, false);
						panel4.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel4.GetComponent<PanelAchievementUnlocked> ().icon.sprite = money;
						panel4.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev4;
						panel4.SetActive (true);
						Destroy (panel4, tiempoPanel);						
				}
				//5
				if (!achiev5 && Globals.dineroGanadoHotel >= MONEY_ACHIEV_5) {
						// The higher hotel threshold. It shares the money icon and follows the
						// same unlock steps as goal 4.
						achiev5 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel5 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel5.transform.SetParent (panelMain.transform, false);
						panel5.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel5.GetComponent<PanelAchievementUnlocked> ().icon.sprite = money;
						panel5.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev5;
						panel5.SetActive (true);
						Destroy (panel5, tiempoPanel);						
				}
				//6
				if (!achiev6 && UpgradesHotel.nivelUpgrate1 >= game.updHotel.barrasUpgrade1.Length
						&& UpgradesHotel.nivelUpgrate2 >= game.updHotel.barrasUpgrade2.Length
						&& UpgradesHotel.nivelUpgrate3 >= game.updHotel.barrasUpgrade3.Length) {
						// Maxed means each hotel upgrade level has reached the length of its
						// barrasUpgrade array, tested with >=. With three arrays of length 5,
						// levels 5, 5 and 4 keep this locked until the third reaches 5.
						achiev6 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel6 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel6.transform.SetParent (panelMain.transform, false);
						panel6.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel6.GetComponent<PanelAchievementUnlocked> ().icon.sprite = maxUpgrades;
						panel6.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev6;
						panel6.SetActive (true);
						Destroy (panel6, tiempoPanel);						
				}
				//7
				if (!achiev7 && Globals.pistasCompradas >= 5) {
						// This goal compares Globals.pistasCompradas against a literal 5 rather
						// than a named constant, so txtAchiev7 carries no number.
						achiev7 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel7 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel7.transform.SetParent (panelMain.transform, false);
						panel7.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel7.GetComponent<PanelAchievementUnlocked> ().icon.sprite = tracks;
						panel7.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev7;
						panel7.SetActive (true);
						Destroy (panel7, tiempoPanel);						
				}
				//8
				if (!achiev8 && Globals.nadadoresDentro >= SWIM_ACHIEV_8) {
						// Swimmers are sampled only at each 6-second poll. A count that reaches 12
						// and drops back between two polls does not unlock this goal.
						achiev8 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel8 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel8.transform.SetParent (panelMain.transform, false);
						panel8.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel8.GetComponent<PanelAchievementUnlocked> ().icon.sprite = guests;
						panel8.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev8;
						panel8.SetActive (true);
						Destroy (panel8, tiempoPanel);						
				}
				//9
				if (!achiev9 && Globals.dineroGanadoPiscina >= MONEY_ACHIEV_9) {
						// Pool earnings goals 9 and 10 both read Globals.dineroGanadoPiscina.
						achiev9 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel9 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel9.transform.SetParent (panelMain.transform, false);
						panel9.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel9.GetComponent<PanelAchievementUnlocked> ().icon.sprite = money;
						panel9.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev9;
						panel9.SetActive (true);
						Destroy (panel9, tiempoPanel);						
				}
				//10
				if (!achiev10 && Globals.dineroGanadoPiscina >= MONEY_ACHIEV_10) {
						achiev10 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel10 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel10.transform.SetParent (panelMain.transform, false);
						panel10.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel10.GetComponent<PanelAchievementUnlocked> ().icon.sprite = money;
						panel10.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev10;
						panel10.SetActive (true);
						Destroy (panel10, tiempoPanel);						
				}
				//11
				if (!achiev11 && UpgradesPiscina.nivelUpgrade1 >= game.updPiscina.barrasUpgrade1.Length
						&& UpgradesPiscina.nivelUpgrade2 >= game.updPiscina.barrasUpgrade2.Length
						&& UpgradesPiscina.nivelUpgrade3 >= game.updPiscina.barrasUpgrade3.Length
						&& UpgradesPiscina.nivelUpgrade4 >= game.updPiscina.barrasUpgrade4.Length) {
						// The pool has four upgrades, and all four levels must reach their array
						// lengths in the same poll.
						achiev11 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel11 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel11.transform.SetParent (panelMain.transform, false);
						panel11.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel11.GetComponent<PanelAchievementUnlocked> ().icon.sprite = maxUpgrades;
						panel11.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev11;
						panel11.SetActive (true);
						Destroy (panel11, tiempoPanel);						
				}
				//12
				if (!achiev12 && Globals.sectoresComprados >= SECTORS_ACHIEV_12) {
						// Compared with Globals.sectoresComprados, using the public
						// SECTORS_ACHIEV_12 threshold.
						achiev12 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel12 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel12.transform.SetParent (panelMain.transform, false);
						panel12.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel12.GetComponent<PanelAchievementUnlocked> ().icon.sprite = sectors;
						panel12.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev12;
						panel12.SetActive (true);
						Destroy (panel12, tiempoPanel);						
				}
				//13
				if (!achiev13 && UpgradesHuerta.nivelUpgrade1 >= GameControllerHotel.game.updHuerta.barrasUpgrade1.Length
						&& UpgradesHuerta.nivelUpgrade2 >= GameControllerHotel.game.updHuerta.barrasUpgrade2.Length
						&& UpgradesHuerta.nivelUpgrade3 >= GameControllerHotel.game.updHuerta.barrasUpgrade3.Length
						&& UpgradesHuerta.nivelUpgrade4 >= GameControllerHotel.game.updHuerta.barrasUpgrade4.Length) {
						// This check reads updHuerta through the static GameControllerHotel.game
						// instead of the game field set from it in Start; the other blocks use the
						// field. All four orchard levels must reach their array lengths.
						achiev13 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel13 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel13.transform.SetParent (panelMain.transform, false);
						panel13.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel13.GetComponent<PanelAchievementUnlocked> ().icon.sprite = maxUpgrades;
						panel13.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev13;
						panel13.SetActive (true);
						Destroy (panel13, tiempoPanel);						
				}
				//14
				if (!achiev14 && Globals.dineroGanadoHuerta >= MONEY_ACHIEV_14) {
						// Orchard earnings goals 14 and 15 both read Globals.dineroGanadoHuerta
						// against the public thresholds.
						achiev14 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel14 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel14.transform.SetParent (panelMain.transform, false);
						panel14.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel14.GetComponent<PanelAchievementUnlocked> ().icon.sprite = money;
						panel14.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev14;
						panel14.SetActive (true);
						Destroy (panel14, tiempoPanel);						
				}
				//15
				if (!achiev15 && Globals.dineroGanadoHuerta >= MONEY_ACHIEV_15) {
						achiev15 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel15 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel15.transform.SetParent (panelMain.transform, false);
						panel15.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel15.GetComponent<PanelAchievementUnlocked> ().icon.sprite = money;
						panel15.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev15;
						panel15.SetActive (true);
						Destroy (panel15, tiempoPanel);						
				}
				//17
				if (!achiev17 && Globals.programadores >= PROGRAMMERS_ACHIEV_17) {
						// The sequence skips 16 because raiseAchievement16 handles that goal. The
						// programmers goal continues the polled list.
						achiev17 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel17 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel17.transform.SetParent (panelMain.transform, false);
						panel17.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel17.GetComponent<PanelAchievementUnlocked> ().icon.sprite = programmers;
						panel17.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev17;
						panel17.SetActive (true);
						Destroy (panel17, tiempoPanel);						
				}
				/*achiev 18*/if (!achiev18 && UpgradesIndie.nivelUpgrade1 >= game.updIndie.barrasUpgrade1.Length
						&& UpgradesIndie.nivelUpgrade2 >= game.updIndie.barrasUpgrade2.Length) {
						// The company has only two upgrade arrays, so two levels decide this goal.
						achiev18 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel18 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel18.transform.SetParent (panelMain.transform, false);
						panel18.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel18.GetComponent<PanelAchievementUnlocked> ().icon.sprite = maxUpgrades;
						panel18.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev18;
						panel18.SetActive (true);
						Destroy (panel18, tiempoPanel);						
				}			
				//19
				if (!achiev19 && Globals.dineroGanadoIndie >= MONEY_ACHIEV_19) {
						// Company earnings goals 19 and 20 both read Globals.dineroGanadoIndie.
						achiev19 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel19 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel19.transform.SetParent (panelMain.transform, false);
						panel19.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel19.GetComponent<PanelAchievementUnlocked> ().icon.sprite = money;
						panel19.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev19;
						panel19.SetActive (true);
						Destroy (panel19, tiempoPanel);						
				}
				//20
				if (!achiev20 && Globals.dineroGanadoIndie >= MONEY_ACHIEV_20) {
						achiev20 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel20 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel20.transform.SetParent (panelMain.transform, false);
						panel20.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel20.GetComponent<PanelAchievementUnlocked> ().icon.sprite = money;
						panel20.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev20;
						panel20.SetActive (true);
						Destroy (panel20, tiempoPanel);						
				}
				//21
				if (!achiev21 && Globals.nMineros >= MINERS_ACHIEV_21) {
						// Miners are counted through Globals.nMineros at poll time and shown with
						// the miners icon.
						achiev21 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel21 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel21.transform.SetParent (panelMain.transform, false);
						panel21.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel21.GetComponent<PanelAchievementUnlocked> ().icon.sprite = miners;
						panel21.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev21;
						panel21.SetActive (true);
						Destroy (panel21, tiempoPanel);						
				}
				//22
				if (!achiev22 && UpgradesOro.nivelUpgrade1 >= game.updOro.barrasUpgrade1.Length
						&& UpgradesOro.nivelUpgrade2 >= game.updOro.barrasUpgrade2.Length
						&& UpgradesOro.nivelUpgrade3 >= game.updOro.barrasUpgrade3.Length) {
						// Three mine upgrade levels must each reach the length of their bar array.
						achiev22 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel22 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel22.transform.SetParent (panelMain.transform, false);
						panel22.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel22.GetComponent<PanelAchievementUnlocked> ().icon.sprite = maxUpgrades;
						panel22.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev22;
						panel22.SetActive (true);
						Destroy (panel22, tiempoPanel);						
				}
				//23
				if (!achiev23 && Globals.dineroGanadoClick >= MONEY_ACHIEV_23) {
						// Reads Globals.dineroGanadoClick, a counter separate from the mine total
						// used by goal 24, and shows the clicks icon.
						achiev23 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel23 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel23.transform.SetParent (panelMain.transform, false);
						panel23.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel23.GetComponent<PanelAchievementUnlocked> ().icon.sprite = clicks;
						panel23.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev23;
						panel23.SetActive (true);
						Destroy (panel23, tiempoPanel);						
				}
				//24
				if (!achiev24 && Globals.dineroGanadoMina >= MONEY_ACHIEV_24) {
						// Mine earnings goal, compared with Globals.dineroGanadoMina and shown
						// with the miners icon rather than money.
						achiev24 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel24 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel24.transform.SetParent (panelMain.transform, false);
						panel24.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel24.GetComponent<PanelAchievementUnlocked> ().icon.sprite = miners;
						panel24.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev24;
						panel24.SetActive (true);
						Destroy (panel24, tiempoPanel);						
				}
				//25
				if (!achiev25 && Globals.discosVendidos >= DISCOS_ACHIEV_25) {
						// Records sold come from Globals.discosVendidos.
						achiev25 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel25 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel25.transform.SetParent (panelMain.transform, false);
						panel25.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel25.GetComponent<PanelAchievementUnlocked> ().icon.sprite = discos;
						panel25.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev25;
						panel25.SetActive (true);
						Destroy (panel25, tiempoPanel);						
				}
				//26
				if (!achiev26 && UpgradesMusic.nivelUpgrade1 >= game.updMusic.barrasUpgrade1.Length
						&& UpgradesMusic.nivelUpgrade2 >= game.updMusic.barrasUpgrade2.Length) {
						// The music studio has two upgrade arrays, checked the same way as the
						// other maxed-upgrade goals.
						achiev26 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel26 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel26.transform.SetParent (panelMain.transform, false);
						panel26.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel26.GetComponent<PanelAchievementUnlocked> ().icon.sprite = maxUpgrades;
						panel26.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev26;
						panel26.SetActive (true);
						Destroy (panel26, tiempoPanel);						
				}
				//27
				if (!achiev27 && Globals.dinero >= MONEY_ACHIEV_27) {
						// Goals 27 and 28 read Globals.dinero rather than a per-business
						// dineroGanado counter. The value is sampled only at each poll.
						achiev27 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel27 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel27.transform.SetParent (panelMain.transform, false);
						panel27.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel27.GetComponent<PanelAchievementUnlocked> ().icon.sprite = money;
						panel27.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev27;
						panel27.SetActive (true);
						Destroy (panel27, tiempoPanel);						
				}
				//28
				if (!achiev28 && Globals.dinero >= MONEY_ACHIEV_28) {
						// The higher total threshold. If Globals.dinero passes both values between
						// polls, 27 and 28 unlock together.
						achiev28 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						GameObject panel28 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel28.transform.SetParent (panelMain.transform, false);
						panel28.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						panel28.GetComponent<PanelAchievementUnlocked> ().icon.sprite = money;
						panel28.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev28;
						panel28.SetActive (true);
						Destroy (panel28, tiempoPanel);						
				}				
		}

		/// <summary>
		/// Unlocks achievement 16 with no condition of its own beyond the already-unlocked guard,
		/// so the caller decides when the goal is met and later calls do nothing. The pop-up
		/// appears at once. The panel tint and the count in Globals.nAchievements only catch up on
		/// the next 6-second pass, since this method calls neither comprobarPaneles nor
		/// contarAchievs.
		/// </summary>
		public void raiseAchievement16 ()
		{
				if (!achiev16) {
						achiev16 = true;
						if (Globals.soundAchievs) {
								game.snd.playSound ("achiev");
						}
						// The same clone, reparent and position steps as the polled goals, so this
						// pop-up lands where the others do and uses the same lifetime.
						GameObject panel16 = Instantiate (panelAchievementUnlocked, panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition, Quaternion.identity) as GameObject;
						panel16.transform.SetParent (panelMain.transform, false);
						panel16.GetComponent<RectTransform> ().anchoredPosition = panelAchievementUnlocked.GetComponent<RectTransform> ().localPosition;
						// This is the only use of the gatherEverything icon.
						panel16.GetComponent<PanelAchievementUnlocked> ().icon.sprite = gatherEverything;
						panel16.GetComponent<PanelAchievementUnlocked> ().texto.text = txtAchiev16;
						panel16.SetActive (true);
						Destroy (panel16, tiempoPanel);						
				}			
		}

		/// <summary>
		/// Recounts from scratch on every pass instead of incrementing on unlock. The stored total
		/// therefore equals the number of true flags, including 16 when raiseAchievement16 set it.
		/// With achiev0, achiev1 and achiev4 true and the rest false, the result is 3.
		/// </summary>
		private void contarAchievs ()
		{
				// A local tally written to Globals.nAchievements only after all 29 flags are
				// tested, so the global never holds a partial count.
				int nAchievements =0;
				if (achiev0) {
						nAchievements++;
				}if (achiev1) {
						nAchievements++;
				}if (achiev2) {
						nAchievements++;
				}if (achiev3) {
						nAchievements++;
				}if (achiev4) {
						nAchievements++;
				}if (achiev5) {
						nAchievements++;
				}if (achiev6) {
						nAchievements++;
				}if (achiev7) {
						nAchievements++;
				}if (achiev8) {
						nAchievements++;
				}if (achiev9) {
						nAchievements++;
				}if (achiev10) {
						nAchievements++;
				}if (achiev11) {
						nAchievements++;
				}if (achiev12) {
						nAchievements++;
				}if (achiev13) {
						nAchievements++;
				}if (achiev14) {
						nAchievements++;
				}if (achiev15) {
						nAchievements++;
				}if (achiev16) {
						nAchievements++;
				}if (achiev17) {
						nAchievements++;
				}if (achiev18) {
						nAchievements++;
				}if (achiev19) {
						nAchievements++;
				}if (achiev20) {
						nAchievements++;
				}if (achiev21) {
						nAchievements++;
				}if (achiev22) {
						nAchievements++;
				}if (achiev23) {
						nAchievements++;
				}if (achiev24) {
						nAchievements++;
				}if (achiev25) {
						nAchievements++;
				}if (achiev26) {
						nAchievements++;
				}if (achiev27) {
						nAchievements++;
				}if (achiev28) {
						nAchievements++;
				}Globals.nAchievements = nAchievements;
		}

		/// <summary>
		/// Sets each of the 29 Images to achieved or notAchieved from its flag. Both branches
		/// write, so every tint follows the flag's current value rather than only marking new
		/// unlocks. The method is public, so it can be called to refresh the list without waiting
		/// for the next poll.
		/// </summary>
		public void comprobarPaneles ()
		{
				if (achiev0) {
						// Panel rows follow flag numbers, not a list order: panel0 belongs to
						// achiev0 and so on, through panel28 and achiev28.
						panel0.color = achieved;
				} else {
						panel0.color = notAchieved;
				}
				if (achiev1) {
						panel1.color = achieved;
				} else {
						panel1.color = notAchieved;
				}
				if (achiev2) {
						panel2.color = achieved;
				} else {
						panel2.color = notAchieved;
				}
				if (achiev3) {
						panel3.color = achieved;
				} else {
						panel3.color = notAchieved;
				}
				if (achiev4) {
						panel4.color = achieved;
				} else {
						panel4.color = notAchieved;
				}
				if (achiev5) {
						panel5.color = achieved;
				} else {
						panel5.color = notAchieved;
				}
				if (achiev6) {
						panel6.color = achieved;
				} else {
						panel6.color = notAchieved;
				}
				if (achiev7) {
						panel7.color = achieved;
				} else {
						panel7.color = notAchieved;
				}
				if (achiev8) {
						panel8.color = achieved;
				} else {
						panel8.color = notAchieved;
				}
				if (achiev9) {
						panel9.color = achieved;
				} else {
						panel9.color = notAchieved;
				}
				if (achiev10) {
						panel10.color = achieved;
				} else {
						panel10.color = notAchieved;
				}
				if (achiev11) {
						panel11.color = achieved;
				} else {
						panel11.color = notAchieved;
				}
				if (achiev12) {
						panel12.color = achieved;
				} else {
						panel12.color = notAchieved;
				}
				if (achiev13) {
						panel13.color = achieved;
				} else {
						panel13.color = notAchieved;
				}
				if (achiev14) {
						panel14.color = achieved;
				} else {
						panel14.color = notAchieved;
				}
				if (achiev15) {
						panel15.color = achieved;
				} else {
						panel15.color = notAchieved;
				}
				// Panel 16 is tinted like the others even though its flag comes only from
				// raiseAchievement16, so it changes colour on the first pass after that call.
				if (achiev16) {
						panel16.color = achieved;
				} else {
						panel16.color = notAchieved;
				}
				if (achiev17) {
						panel17.color = achieved;
				} else {
						panel17.color = notAchieved;
				}
				if (achiev18) {
						panel18.color = achieved;
				} else {
						panel18.color = notAchieved;
				}
				if (achiev19) {
						panel19.color = achieved;
				} else {
						panel19.color = notAchieved;
				}
				if (achiev20) {
						panel20.color = achieved;
				} else {
						panel20.color = notAchieved;
				}
				if (achiev21) {
						panel21.color = achieved;
				} else {
						panel21.color = notAchieved;
				}
				if (achiev22) {
						panel22.color = achieved;
				} else {
						panel22.color = notAchieved;
				}
				if (achiev23) {
						panel23.color = achieved;
				} else {
						panel23.color = notAchieved;
				}
				if (achiev24) {
						panel24.color = achieved;
				} else {
						panel24.color = notAchieved;
				}
				if (achiev25) {
						panel25.color = achieved;
				} else {
						panel25.color = notAchieved;
				}
				if (achiev26) {
						panel26.color = achieved;
				} else {
						panel26.color = notAchieved;
				}
				if (achiev27) {
						panel27.color = achieved;
				} else {
						panel27.color = notAchieved;
				}
				if (achiev28) {
						panel28.color = achieved;
				} else {
						// The last row. Any new achievement needs a new flag, a text, a block in
						// comprobarAchievs, a panel Image here and a line in contarAchievs.
						panel28.color = notAchieved;
				}
		}
	
}
