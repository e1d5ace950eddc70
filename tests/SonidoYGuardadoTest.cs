/*
 * Checks the sound settings and saving. The sound test toggles single sounds, the mute-all button
 * and the music, and reads which sound lines appear. The saving tests call Jugar twice on one
 * Jugador: the first script builds up state in every business and the second only looks, so
 * matching lines show the state came back. One test also plays under a decimal-comma culture and
 * compares the saved values key by key through Guardado.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static Jugador;

public class SonidoYGuardadoTest
{
	[Fact]
	public void SonidoApagadoYEncendido ()
	{
		string s = new Jugador ().Jugar ("hover nuevaHabitacion", "leave nuevaHabitacion", "click toggleSound", "click toggleSndCash", "show panelSound", "wait 5", "show txtDinero",
			"click toggleSndCash", "show panelSound", "click btnToggleAllSound", "show panelSound", "hover nuevaHabitacion", "wait 45",
			"click toggleMusic", "click toggleMusic");
		// The first guest pays in silence.
		Assert.Equal ("txtDinero text=\"$745\"", Lineas (s, "txtDinero").Single ());
		Assert.DoesNotContain ("sound: cash", s);
		Assert.Equal ("toggleSndCash toggle=off", Lineas (s, "toggleSndCash")[0]);
		// There is one label per show of panelSound, in the order the toggles leave it.
		Assert.Equal (new[] { "txtToggleAllSound text=\"Active All\"", "txtToggleAllSound text=\"Mute All\"", "txtToggleAllSound text=\"Active All\"" },
			Lineas (s, "txtToggleAllSound"));
		Assert.Equal ("toggleSndAchievs toggle=off", Lineas (s, "toggleSndAchievs")[^1]);
		// Everything muted: no pop on the tooltip.
		Assert.Equal (new[] { "sound: pop 0.55" }, s.Split ('\n').Where (l => l.StartsWith ("sound:")));
		Assert.EndsWith ("music: off\nmusic: on\n", s);
	}

	[Fact]
	public void GuardarYCargar ()
	{
		var j = new Jugador ().ConDinero (20000000);
		string[] comun = { "click abrirPanelUpgrades", "show panelUpgradesHotel", "click abrirPanelUpgrades", "click map", "click gotohuerta",
			"click mostrarPanelInfo", "show txtInfo", "click ocultarPanelInfo", "show" };
		// The comun views are added at the end, so s1 ends with the same shows that s2 gives and
		// the two outputs can be compared line by line.
		string s1 = j.Jugar (new[] { "click", "click", "click", "click", "click", "click",
			"click nuevaHabitacion", "click abrirPanelUpgrades", "click hotelUpgrade0", "click abrirPanelUpgrades",
			"click toggleSound", "click toggleSndPop", "click toggleSound",
			"click map", "click gotopool", "click comprarPiscina", "click nuevaPista",
			"click map", "click gotohuerta", "click comprarHuerta", "click", "click", "click", "click", "click sector3",
			"click abrirPanelUpgrades", "click huertaUpgrade4", "click abrirPanelUpgrades",
			"click map", "click gotoindie", "click comprarIndie", "click nuevoProgramador",
			"click map", "click gotomine", "click comprarMina", "click", "click nuevoMinero",
			"click map", "click gotomusic", "click comprarMusic", "click nuevaSala", "wait 3", "click map", "click gotohotel" }.Concat (comun).ToArray ());
		// This call uses the same Jugador with only the viewing script. What s2 shows of upgrades,
		// lanes, sectors, rooms, miners and notes therefore comes from state kept since the first
		// run.
		string s2 = j.Jugar (comun);
		foreach (string nombre in new[] { "txtDinero", "txtDia", "txtHora", "hotelUpgrade0_barra0", "pista1", "sector3", "txtInfo",
			"salaIndie0", "salaIndie1", "minero(Clone)", "salaMusic0", "nota", "txtBocata" })
			Assert.Equal (Lineas (s1, nombre), Lineas (s2, nombre));
		Assert.Equal (2, Lineas (s2, "cama_normal").Count);
		Assert.Equal ("hotelUpgrade0_barra0 image=barraLlena color=white fill=1", Lineas (s2, "hotelUpgrade0_barra0").Single ());
		Assert.Equal ("pista1 sprite=none color=white", Lineas (s2, "pista1").Single ());
		Assert.Equal ("sector3 sprite=spriteComprada color=white", Lineas (s2, "sector3").Single ());
		Assert.EndsWith ("AutoFarm every 45 seconds.\"", Lineas (s2, "txtInfo").Single ());
		Assert.Equal ("salaIndie0 sprite=none color=white", Lineas (s2, "salaIndie0").Single ());
		Assert.Single (Lineas (s2, "minero(Clone)"));
		Assert.Single (Lineas (s2, "nota"));
		// Lineas for txtBocata is empty in both runs, because the loop above compared the two
		// lists.
		Assert.Empty (Lineas (s2, "txtBocata"));
		// The pop sound stays off.
		Assert.DoesNotContain ("sound: pop", s2);
	}

	[Fact]
	public void GuardarConComaDecimal ()
	{
		// On a device that writes 2,5 for 2.5, every key saved holds a fraction: the rent, and the
		// price of the next level of each business's first upgrade.
		var j = new Jugador ().ConDinero (900000000);
		// Coma makes the player use the culture set by StartupHook, where 2.5 is written 2,5 and
		// thousands are split by a point.
		j.Coma = true;
		var comandos = new List<string> { "click abrirPanelUpgrades", "click hotelUpgrade0", "click hotelUpgrade0", "click abrirPanelUpgrades" };
		// Each tuple gives a screen, its purchase button, its first upgrade and how many times to
		// click that upgrade. Four clicks on the screen follow each purchase.
		foreach (var (pantalla, compra, mejora, niveles) in new[] { ("pool", "comprarPiscina", "piscinaUpgrade0", 4),
			("huerta", "comprarHuerta", "huertaUpgrade0", 4), ("indie", "comprarIndie", "indieUpgrade0", 4),
			("mine", "comprarMina", "oroUpgrade0", 5), ("music", "comprarMusic", "musicUpgrade0", 2) }) {
			comandos.AddRange (new[] { "click map", "click goto" + pantalla, "click " + compra, "click", "click", "click", "click", "click abrirPanelUpgrades" });
			comandos.AddRange (Enumerable.Repeat ("click " + mejora, niveles));
			comandos.Add ("click abrirPanelUpgrades");
		}
		j.Jugar (comandos.ToArray ());
		string[] claves = { "business", "hotel", "piscina", "huertaUpgrades", "indie", "oro", "music" };
		var guardado = claves.Select (j.Guardado).ToList ();
		string s = j.Jugar ("click mostrarPanelInfo", "show txtInfo");
		// The rent on screen uses the comma, "$82,01", while the saved values are checked below
		// for a point.
		Assert.Contains ("The price of renting a room is $82,01", s);
		// Loaded and saved again, all but the clock (33) comes back the same.
		for (int i = 0; i < claves.Length; i++)
			Assert.Equal (guardado[i].Where ((v, n) => i > 0 || n != 33), j.Guardado (claves[i]).Where ((v, n) => i > 0 || n != 33));
		Assert.All (guardado, g => Assert.Contains (g, v => v.Contains ('.')));
	}
}
