/*
 * Plays the gold mine: clicks before and after buying it, one miner, then enough miner purchases
 * to reach the limit, and then the upgrades. Each test reads back chosen object lines from the
 * output of Jugar.
 */
using Xunit;
using static Jugador;

public class OroTest
{
	[Fact]
	public void ClicsYMineros ()
	{
		var comandos = new System.Collections.Generic.List<string> { "click Oro", "show", "click map", "click gotomine", "click comprarMina", "show",
			"click Oro", "show", "click nuevoMinero", "wait 10", "click mostrarPanelInfo", "show txtInfo" };
		// With the click on nuevoMinero above, this makes 32 miner purchases. The output shows 31
		// miners, a disabled button and the limit tooltip, so the last purchase is refused.
		for (int i = 0; i < 31; i++)
			comandos.Add ("click nuevoMinero");
		comandos.AddRange (new[] { "show uiOro", "show popUp", "show" });
		string s = new Jugador ().ConDinero (200000000).Jugar (comandos.ToArray ());
		// Before the mine is bought a click earns nothing.
		Assert.Single (Lineas (s, "textoPop(Clone)"));
		Assert.Contains ("txtBocata text=\"Click on the gold mine to gather gold.\"", s);
		Assert.Equal ("textoPop(Clone) text=\"+ $1\"", Lineas (s, "textoPop(Clone)")[0]);
		Assert.Contains ("sound: mine 0.45", s);
		// The $2 total follows one paid click of $1 and the 10-second wait with one miner working.
		Assert.Contains ("By now, we have won $2 with the gold mine.", s);
		Assert.Equal (31, Lineas (s, "minero(Clone)").Count);
		Assert.Contains ("nuevoMinero button=off", s);
		Assert.Contains ("txtPopUp text=\"Max miners reached\"", s);
	}

	[Fact]
	public void Mejoras ()
	{
		string s = new Jugador ().ConDinero (6000000).Jugar ("click map", "click gotomine", "click comprarMina", "click abrirPanelUpgrades",
			"click oroUpgrade0", "show popUp", "click oroUpgrade1", "click oroUpgrade2", "show panelUpgradesOro", "click Oro", "show",
			"click mostrarPanelInfo", "show txtInfo");
		Assert.Contains ("txtPopUp text=\"Increase gold per click.\\nCost: 17,000\"", s);
		Assert.Contains ("oroUpgrade2_barra0 image=barraLlena", s);
		Assert.Contains ("oroUpgrade2_barra1 image=barraVacia", s);
		Assert.Contains ("textoPop(Clone) text=\"+ $2\"", s);
		// After oroUpgrade1 and oroUpgrade2 are each clicked once, the click pop and the info text
		// both report 2 gold per click, against the $1 of the first test.
		Assert.Contains ("You win 2 gold per click.\\n\\nA miner extracts 2 gold every 9.5 seconds.", s);
	}
}
