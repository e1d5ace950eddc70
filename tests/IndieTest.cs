/*
 * Tests the indie studio through the player's printed output. Bought from the map with $3,000,000
 * set in the save, the studio hires programmers, finishes games that pay, and shows a summary in
 * the info panel. Its two upgrades fill bars, raise the income per game and change the
 * programmers' speed.
 */
using Xunit;
using static Jugador;

public class IndieTest
{
	[Fact]
	public void ProgramadoresYJuegos ()
	{
		// Programmers' speed 5: two of them finish a game in 10 s.
		string s = new Jugador ().Con ((35, 3000000), (19, 5)).Jugar ("show nuevoProgramador", "click map", "click gotoindie", "click comprarIndie",
			"click nuevoProgramador", "click nuevoProgramador", "show uiIndie", "show roomsIndie", "show popUp",
			"wait 10", "show txtBeneficio", "wait 0.5", "show txtBeneficio", "click mostrarPanelInfo", "show txtInfo");
		// The hire button is hidden until the studio is bought.
		Assert.Contains ("inactive: nuevoProgramador", s);
		Assert.Contains ("txtDeveloping text=\"Developing...\"", s);
		Assert.Equal ("salaIndie1 sprite=none color=white", Lineas (s, "salaIndie1")[0]);
		Assert.Equal ("salaIndie2 sprite=none color=grey", Lineas (s, "salaIndie2")[0]);
		// The price of the third programmer.
		Assert.Contains ("txtPopUp text=\"Hire programmer.\\nCost: 185.9\"", s);
		Assert.Contains ("sound: game 0.45", s);
		// The last line, half a second after the sale, prints black.
		Assert.Equal (new[] { "txtBeneficio text=\"+ $1,500\"", "txtBeneficio text=\"+ $1,500\" color=green", "txtBeneficio text=\"+ $1,500\" color=black" },
			Lineas (s, "txtBeneficio"));
		Assert.Contains ("You have 2 programmers working.\\n\\nProgrammers speed is 5.\\n\\nYou win 1500 dollars with each game.\\n\\nBy now, we have won $1,500 with the company.", s);
	}

	[Fact]
	public void Mejoras ()
	{
		string s = new Jugador ().ConDinero (3000000).Jugar ("click map", "click gotoindie", "click comprarIndie", "click abrirPanelUpgrades",
			"click indieUpgrade0", "show popUp", "click indieUpgrade1", "click indieUpgrade1", "click indieUpgrade1", "click indieUpgrade1", "click indieUpgrade1",
			"show panelUpgradesIndie", "show txtBeneficio", "click mostrarPanelInfo", "show txtInfo");
		// The price of the second income upgrade.
		Assert.Contains ("txtPopUp text=\"Increase income per videogame.\\nCost: 28,800\"", s);
		Assert.Contains ("indieUpgrade0_barra0 image=barraLlena", s);
		Assert.Contains ("indieUpgrade0_barra1 image=barraVacia", s);
		Assert.Contains ("indieUpgrade1_barra4 image=barraLlena", s);
		Assert.Contains ("indieUpgrade1 button=off", s);
		Assert.Contains ("indieUpgrade0 button=on", s);
		// After one income upgrade a game pays $2,175, which is 1,500 × 1.45.
		Assert.Contains ("txtBeneficio text=\"+ $2,175\"", s);
		Assert.Contains ("Programmers speed is 2.6.", s);
	}
}
