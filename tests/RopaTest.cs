/*
 * Plays the clothes business: fabric from the factory and workers, making socks and caps, the sell
 * queue, the upgrades and automatic production. Repetir builds repeated clicks into the script.
 * Dinero turns a "$" amount in an output line into a number, so the tests can compare amounts
 * taken before and after a wait.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xunit;
using static Jugador;

public class RopaTest
{
	static string[] Repetir (int n, params string[] comandos)
	{
		// Joins n copies of the given commands in order, so Repetir (2, "a", "b") gives a, b, a,
		// b.
		return Enumerable.Repeat (comandos, n).SelectMany (c => c).ToArray ();
	}

	static double Dinero (string linea)
	{
		// Takes the text after the first '$', drops the closing quote and parses it with the
		// invariant culture, whose default styles allow thousands commas. For example, txtDinero
		// text="$70,155" gives 70155. Fabric lines are given a "$" first so the same parse reads
		// them.
		return double.Parse (linea.Split ('$')[1].TrimEnd ('"'), CultureInfo.InvariantCulture);
	}

	[Fact]
	public void TelaFabricacionYVenta ()
	{
		var c = new List<string> { "click map", "click gotoropa", "click comprarRopa" };
		c.AddRange (Repetir (3, "click btnUpgradeFabrica"));
		c.AddRange (Repetir (20, "click btnWorkers"));
		c.AddRange (new[] { "click abrirPanelUpgrades", "click clothsUpgrade1", "show txtFactory", "show txtTotalFabric", "wait 10", "show txtTotalFabric",
			"wait 12", "click btnSocks", "show btnSocks", "wait 20.5", "show txtSellSocks", "click btnSellSocks", "show panelSell", "show txtDinero",
			"wait 12.6", "show txtDinero", "show panelSell" });
		string s = new Jugador ().ConDinero (500600000).Jugar (c.ToArray ());
		Assert.Equal ("txtFactory text=\"Fabric Factory\\nLevel 3(upgrade for $304,862.5)\\n+ 3 Fabric/sec.\"", Lineas (s, "txtFactory")[0]);
		// Fabric comes in at the 3 a second that txtFactory shows.
		List<string> tela = Lineas (s, "txtTotalFabric");
		// Factory level 3 makes 3 Fabric/sec, so the 10-second wait adds 30 between the two
		// readings.
		Assert.Equal (30, Dinero (tela[1].Replace ("Fabric: ", "$")) - Dinero (tela[0].Replace ("Fabric: ", "$")));
		Assert.Equal ("btnSocks button=off", Lineas (s, "btnSocks")[0]);
		Assert.Equal ("txtSellSocks text=\"Sell 1 socks for: $60\"", Lineas (s, "txtSellSocks")[0]);
		Assert.Equal ("txtItemSell text=\"Sell 1 Socks for $60\"", Lineas (s, "txtItemSell").Single ());
		// With the selling speed at 0.08 the sale pays within 12.5 s, and goes.
		Assert.Equal (60, Dinero (Lineas (s, "txtDinero")[1]) - Dinero (Lineas (s, "txtDinero")[0]), 2);
	}

	[Fact]
	public void MejorasYAutoproduccion ()
	{
		var c = new List<string> { "click map", "click gotoropa", "click comprarRopa", "click abrirPanelUpgrades", "show clothsUpgrade4",
			"click clothsUpgrade3", "show txtCreateFabric", "click btnUpgradeFabrica", "click clothsUpgrade4", "show clothsUpgrade4", "show txtFactory",
			"click clothsUpgrade0", "show popUp", "click clothsUpgrade2" };
		c.AddRange (Repetir (9, "click btnUpgradeFabrica"));
		c.AddRange (Repetir (40, "click btnWorkers"));
		c.AddRange (new[] { "click clothsAutoProduction", "wait 20", "show uiRopa" });
		string s = new Jugador ().ConDinero (700000000).Jugar (c.ToArray ());
		// The factory's upgrade waits for factory level 1.
		Assert.Equal ("clothsUpgrade4 button=off", Lineas (s, "clothsUpgrade4")[0]);
		Assert.Equal ("clothsUpgrade4_barra0 image=barraLlena color=white fill=1", Lineas (s, "clothsUpgrade4_barra0")[1]);
		Assert.Equal ("txtCreateFabric text=\"+1.8 Fabric($50)\"", Lineas (s, "txtCreateFabric")[0]);
		Assert.Contains ("Level 1(upgrade for $145,000)\\n+ 1.2 Fabric/sec.", s);
		Assert.Contains ("txtPopUp text=\"Increase value of every product.\\nCost: 26,250\"", s);
		// Made by themselves, at 1.35 times the value.
		Assert.Contains ("txtSellCaps text=\"Sell 1 caps for: $81\"", s);
		// Socks sold for $60 before. At 1.35 times that they sell for $81 each, so two socks bring
		// $162, and caps also show $81.
		Assert.Contains ("txtSellSocks text=\"Sell 2 socks for: $162\"", s);
		Assert.Contains ("btnCaps button=off", s);
		Assert.Contains ("clothsAutoProduction button=off", s);
	}

	[Fact]
	public void ColaDeVentaLlena ()
	{
		var c = new List<string> { "click map", "click gotoropa", "click comprarRopa", "click abrirPanelUpgrades" };
		c.AddRange (Repetir (5, "click clothsUpgrade2", "click clothsUpgrade4"));
		c.AddRange (Repetir (30, "click btnUpgradeFabrica"));
		c.AddRange (Repetir (100, "click btnWorkers"));
		c.Add ("wait 10");
		c.AddRange (Repetir (16, "click btnSocks", "wait 1.4", "click btnSellSocks"));
		c.AddRange (new[] { "click btnSocks", "wait 1.4", "show txtSocks", "show btnSellSocks", "show panelSell" });
		string s = new Jugador ().ConDinero (1e11).Jugar (c.ToArray ());
		// Each of the sixteen make-and-sell cycles adds one item to the sell queue. The
		// seventeenth pair of socks is made but stays in stock with its sell button off, so the
		// queue holds sixteen.
		Assert.Equal (16, Lineas (s, "txtItemSell").Count);
		Assert.StartsWith ("txtSocks text=\"Socks: 1\\n", Lineas (s, "txtSocks").Single ());
		Assert.Equal ("btnSellSocks button=off", Lineas (s, "btnSellSocks").Single ());
	}
}
