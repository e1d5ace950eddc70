/*
 * Plays the swimming pool: buying it and a second lane, guests swimming and paying, and then the
 * upgrades, including the one that lets several swimmers share a lane.
 */
using Xunit;
using static Jugador;

public class PiscinaTest
{
	[Fact]
	public void NadadoresYPistas ()
	{
		string s = new Jugador ().ConDinero (150000).Jugar ("click rightScreen", "click comprarPiscina", "show piscina", "wait 7", "show",
			"click nuevaPista", "show pista1", "show nuevaPista", "show popUp", "wait 50", "show", "click mostrarPanelInfo", "show txtInfo");
		Assert.Equal ("pista0 sprite=none color=white", Lineas (s, "pista0")[0]);
		Assert.Equal ("pista1 sprite=none color=grey", Lineas (s, "pista1")[0]);
		Assert.DoesNotContain ("comprarPiscina button", s);
		// A guest pays $110 and swims, flipped on the way back.
		Assert.Contains ("sound: splash 0.45", s);
		Assert.Equal ("nadador(Clone) sprite=none color=white scale=(1, -1)", Lineas (s, "nadador(Clone)")[0]);
		Assert.Equal ("txtDinero text=\"$70,155\"", Lineas (s, "txtDinero")[0]);
		// The next lane for $32,000, then $80,000: short of money.
		Assert.Equal ("pista1 sprite=none color=white", Lineas (s, "pista1")[2]);
		Assert.Equal ("nuevaPista button=off", Lineas (s, "nuevaPista")[2]);
		Assert.Contains ("txtPopUp text=\"Buy new swimming pool track.\\nCost: 80,000\"", s);
		// After 50 s the first swimmer has gone; the second guest swims on the new lane.
		Assert.Single (Lineas (s, "nadador(Clone)").GetRange (1, Lineas (s, "nadador(Clone)").Count - 1));
		// Two guests at $110 each give the $220 total.
		Assert.Contains ("By now, we have won $220 with the swimming pool.", s);
	}

	[Fact]
	public void MejorasYPlazasPorPista ()
	{
		string s = new Jugador ().ConDinero (1000000).Jugar ("click rightScreen", "click comprarPiscina", "click abrirPanelUpgrades",
			"click piscinaUpgrade3", "show popUp", "wait 46", "show",
			"click piscinaUpgrade0", "click piscinaUpgrade1", "click piscinaUpgrade2", "click piscinaUpgrade3",
			"show panelUpgradesPiscina", "click mostrarPanelInfo", "show txtInfo");
		// The tooltip after the first click on piscinaUpgrade3 shows 128,000, the cost of its next
		// level.
		Assert.Contains ("txtPopUp text=\"Increase the top swimmers per track.\\nCost: 128,000\"", s);
		// One lane, two places: both guests swim at once.
		Assert.Equal (2, Lineas (s, "nadador(Clone)").Count);
		Assert.Equal ("piscinaUpgrade3 button=off", Lineas (s, "piscinaUpgrade3")[^1]);
		Assert.Equal ("piscinaUpgrade3_barra1 image=barraLlena color=white fill=1", Lineas (s, "piscinaUpgrade3_barra1")[^1]);
		Assert.Equal ("piscinaUpgrade2_barra0 image=barraLlena color=white fill=1", Lineas (s, "piscinaUpgrade2_barra0")[^1]);
		// Two clicks on piscinaUpgrade3, one before the wait and one after, take a lane from one
		// place to three. Its second bar is then full and its button off, and the price has risen
		// from $110 to $165.
		Assert.Contains ("txtInfo text=\"A swimmer arrives every 35 seconds.\\n\\nSwimmers swim for 40 seconds.\\n\\nThe price of using the swimming pool is $165\\n\\n3 people can use the same track at the same time.", s);
	}
}
