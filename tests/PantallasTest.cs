/*
 * Checks moving between screens by buttons, keys and the map, the info panel before and after an
 * upgrade, and tooltips. The tooltip test also reads src/PopUp.cs, pulls out every case label with
 * a regex, and hovers each one to prove the scene has an object for every key. Raiz finds the
 * repository root by climbing up from the test binaries until a directory holds a src folder.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Jugador;

public class PantallasTest
{
	[Fact]
	public void NavegacionYMapa ()
	{
		string s = new Jugador ().Jugar ("click leftScreen", "wait 1", "click abrirPanelUpgrades",
			"click rightScreen", "show txtTituloPantalla", "show leftScreen", "show uiPiscina", "show panelComprarPiscina", "show panelUpgradesHotel",
			"click comprarPiscina", "show txtDinero", "wait 1", "show rightScreen",
			"key D", "key RightArrow", "wait 1", "show txtTituloPantalla", "key RightArrow", "wait 1", "key RightArrow", "wait 1", "key RightArrow", "wait 1",
			"show txtTituloPantalla", "show panelComprarPiscina", "key A", "wait 1", "show txtTituloPantalla",
			"key Tab", "show pantallaMapa", "click gotomusic", "show txtTituloPantalla", "show uiMusic", "show uiOro", "show pantallaMapa");
		// At the first screen, left stays there.
		Assert.Equal (new[] { "txtTituloPantalla text=\"SWIMMING POOL\"", "txtTituloPantalla text=\"ORCHARD\"", "txtTituloPantalla text=\"GOLD MINE\"",
			"txtTituloPantalla text=\"INDIE GAMES COMPANY\"", "txtTituloPantalla text=\"MUSIC STUDIO\"" }, Lineas (s, "txtTituloPantalla"));
		Assert.Equal ("leftScreen button=off", Lineas (s, "leftScreen")[0]);
		Assert.Equal ("rightScreen button=on", Lineas (s, "rightScreen")[0]);
		Assert.Contains ("nuevaPista button=off", s);
		Assert.Equal ("comprarPiscina button=on", Lineas (s, "comprarPiscina").Single ());
		Assert.Contains ("inactive: panelUpgradesHotel", s);
		// Too little money: nothing changes.
		Assert.Equal ("txtDinero text=\"$700\"", Lineas (s, "txtDinero")[0]);
		Assert.Contains ("inactive: panelComprarPiscina", s);
		Assert.Contains ("gotoropa button=on", s);
		Assert.Contains ("nuevaSala button=off", s);
		Assert.Contains ("inactive: uiOro", s);
		Assert.Contains ("inactive: pantallaMapa", s);
	}

	[Fact]
	public void PanelInfo ()
	{
		string s = new Jugador ().Jugar ("click mostrarPanelInfo", "show txtInfo", "click abrirPanelUpgrades", "click hotelUpgrade1",
			"show txtInfo", "click ocultarPanelInfo", "show panelInfo");
		// At the start the hotel has one guest every 40 seconds, $45 per room and a $0.00 total,
		// written with two decimals as representarNumero does for zero. After hotelUpgrade1 the
		// interval reads 35 seconds.
		Assert.Equal ("txtInfo text=\"A guest arrives every 40 seconds.\\n\\nGuests stay 50 seconds in their rooms.\\n\\nThe price of renting a room is $45\\n\\nBy now, we have won $0.00 with the hotel.\"",
			Lineas (s, "txtInfo")[0]);
		Assert.StartsWith ("txtInfo text=\"A guest arrives every 35 seconds.", Lineas (s, "txtInfo")[1]);
		Assert.Contains ("inactive: panelInfo", s);
	}

	[Fact]
	public void Tooltips ()
	{
		var j = new Jugador ();
		string s = j.Jugar ("hover nuevaHabitacion", "show popUp", "leave nuevaHabitacion", "show popUp", "click nuevaHabitacion", "show popUp");
		Assert.Equal ("sound: pop 0.55", s.Split ('\n')[1]);
		// Buying one room raises the cost from $30 to $45, so the second tooltip reads the next
		// price.
		Assert.Equal (new[] { "txtPopUp text=\"Buy new room.\\nCost: $30\"", "txtPopUp text=\"Buy new room.\\nCost: $45\"" }, Lineas (s, "txtPopUp"));
		Assert.Contains ("inactive: popUp", s);
		// Every tooltip key has its object in the scene.
		string fuente = File.ReadAllText (Path.Combine (Raiz (), "src", "PopUp.cs"));
		string[] claves = Regex.Matches (fuente, "case \"(\\w+)\":").Select (m => m.Groups[1].Value).ToArray ();
		// 69 is the number of case labels in PopUp.cs, so adding or removing a tooltip key means
		// changing this count.
		Assert.Equal (69, claves.Length);
		s = j.Jugar (claves.Select (c => "hover " + c).ToArray ());
		Assert.DoesNotContain ("unknown:", s);
	}

	static string Raiz ()
	{
		string d = System.AppContext.BaseDirectory;
		while (!Directory.Exists (Path.Combine (d, "src")))
			d = Path.GetDirectoryName (d);
		return d;
	}
}
