/*
 * Tests the orchard through the player's printed output. A sector is bought, planted, grown for 30
 * s and gathered, with money popups and a price that rises for the next sector. The second test
 * uses edited save figures to check the plant-everything, gather-everything and AutoFarm upgrades
 * together with an achievement.
 */
using Xunit;
using static Jugador;

public class HuertaTest
{
	[Fact]
	public void ComprarPlantarRecoger ()
	{
		// The six leading clicks advance the hotel tutorial bubbles before the map is opened.
		string s = new Jugador ().ConDinero (1000000).Jugar ("click", "click", "click", "click", "click", "click",
			"click map", "click gotohuerta", "click comprarHuerta", "show txtBocata",
			"click sector0", "click", "click", "show txtBocata", "show sector0", "click",
			"click sector0", "show sector0", "show textoHuertaRecogida(Clone)", "click sector0", "show sector0", "wait 30.5", "show sector0",
			"click sector0", "show sector0", "show", "click mostrarPanelInfo", "show txtInfo");
		Assert.Contains ("txtBocata text=\"Let me give you a little explanation about your orchard.\"", s);
		Assert.Contains ("txtBocata text=\"Easy, right?", s);
		// Clicks before the last bubble buy nothing.
		Assert.Equal (new[] { "sector0 sprite=spriteComprada color=grey", "sector0 sprite=spriteComprada color=white", "sector0 sprite=spritePlantada color=white",
			"sector0 sprite=spriteCrecida color=white", "sector0 sprite=spriteComprada color=white", "sector0 sprite=spriteComprada color=white" }, Lineas (s, "sector0"));
		// A sector costs $110. Gathering its plant earns $205.
		Assert.Equal ("textoHuertaRecogida(Clone) text=\"- $110\"", Lineas (s, "textoHuertaRecogida(Clone)")[0]);
		Assert.Contains ("textoHuertaRecogida(Clone) text=\"+ $205\"", s);
		// The next sector costs $117.7, which is 110 × 1.07.
		Assert.Contains ("The price of buying a sector is $117.7", s);
		Assert.Contains ("By now, we have won $205 with the orchard.", s);
	}

	[Fact]
	public void PlantarTodoRecogerTodoYAutoFarm ()
	{
		// Each plant earns $100,000: one gathering of two earns $200,000.
		string s = new Jugador ().Con ((35, 3000000), (15, 100000)).Jugar ("click map", "click gotohuerta", "click comprarHuerta",
			"click", "click", "click", "click", "show uiHuerta", "click abrirPanelUpgrades", "click huertaUpgrade2", "click huertaUpgrade3", "show uiHuerta",
			"click sector0", "click sector1", "click plantarTodo", "show", "wait 31", "click recogerTodo", "show",
			"click huertaUpgrade4", "click plantarTodo", "wait 45.5", "show", "show sector1", "click mostrarPanelInfo", "show txtInfo");
		// Both buttons print off before upgrades 2 and 3 are bought and on after.
		Assert.Equal (new[] { "plantarTodo button=off", "plantarTodo button=on" }, Lineas (s, "plantarTodo").GetRange (0, 2));
		Assert.Equal (new[] { "recogerTodo button=off", "recogerTodo button=on" }, Lineas (s, "recogerTodo").GetRange (0, 2));
		Assert.Contains ("textoHuertaRecogida(Clone) text=\"- $400\"", s);
		Assert.Contains ("sound: achiev 0.55", s);
		Assert.Contains ("texto text=\"Earn 200,000 with a single 'Gather everything' click.\"", s);
		// AutoFarm, 45 s after it is bought, gathers what has grown and plants again.
		Assert.Equal (2, Cuenta (s, "textoHuertaRecogida(Clone) text=\"+ $200,000\""));
		Assert.Equal ("sector1 sprite=spritePlantada color=white", Lineas (s, "sector1")[^1]);
		Assert.Contains ("AutoFarm every 45 seconds.\"", s);
	}
}
