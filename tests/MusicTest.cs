/*
 * Drives a Jugador through command scripts for the music studio and checks lines of its text
 * output, picked out per object with Lineas. The first test buys the studio and one room, waits
 * out one record and reads the income. The second buys upgrades and reads their costs, bars and
 * the info text.
 */
using Xunit;
using static Jugador;

public class MusicTest
{
	[Fact]
	public void SalaGrabaYVende ()
	{
		// Singers' speed 10: a record in 10 s.
		string s = new Jugador ().Con ((35, 20000000), (30, 10)).Jugar ("click map", "click gotomusic", "click comprarMusic", "click nuevaSala",
			"show roomsMusic", "show popUp", "wait 5", "show salaMusic0", "wait 5", "show", "click mostrarPanelInfo", "show txtInfo");
		Assert.Equal ("salaMusic0 sprite=none color=white", Lineas (s, "salaMusic0")[0]);
		Assert.Equal ("nota sprite=none color=white", Lineas (s, "nota")[0]);
		Assert.Equal ("salaMusic1 sprite=none color=grey", Lineas (s, "salaMusic1")[0]);
		Assert.Contains ("txtPopUp text=\"Enable studio room.\\nCost: 4,200\"", s);
		// StartsWith checks only the start of the scale, at the halfway point of the record, and
		// leaves the rest of its text open.
		Assert.StartsWith ("progreso sprite=none color=white scale=(0.5", Lineas (s, "progreso")[6]);
		Assert.Contains ("textoHuertaRecogida(Clone) text=\"+ $10,000\"", s);
		Assert.Contains ("By now, we have won $10,000 with the music studio.", s);
	}

	[Fact]
	public void Mejoras ()
	{
		string s = new Jugador ().ConDinero (20000000).Jugar ("click map", "click gotomusic", "click comprarMusic", "click abrirPanelUpgrades",
			"click musicUpgrade0", "show popUp", "click musicUpgrade1", "show panelUpgradesMusic", "click mostrarPanelInfo", "show txtInfo");
		Assert.Contains ("txtPopUp text=\"Increase income per sold record.\\nCost: 26,250\"", s);
		Assert.Contains ("musicUpgrade1_barra0 image=barraLlena", s);
		Assert.Contains ("musicUpgrade1_barra1 image=barraVacia", s);
		Assert.Contains ("You win $13,000 with each sold record.\\n\\nSingers speed is 1.25", s);
	}
}
