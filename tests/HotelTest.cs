/*
 * Tests the hotel through the player's printed output. The first guest uses the free room and
 * pays, rooms are bought at a rising price, the clock runs, and the save is reused on a second
 * start. Separate tests check that a room can't be bought without the money, and check the upgrade
 * bars, the popup costs and the info text after upgrades.
 */
using Xunit;
using static Jugador;

public class HotelTest
{
	[Fact]
	public void HuespedesYHabitaciones ()
	{
		var j = new Jugador ();
		string s = j.Jugar ("show", "wait 5", "show txtDinero", "show habitacion0", "show habitacion1",
			"click nuevaHabitacion", "show txtDinero", "show habitacion1", "show popUp", "wait 60", "show txtHora");
		// A new save starts with $700.
		Assert.Equal ("txtDinero text=\"$700\"", Lineas (s, "txtDinero")[0]);
		Assert.Contains ("txtDia text=\"Day 1\"", s);
		// The clock starts at 00:00. 65 s of play (5 + 60) show as 01:05.
		Assert.Equal ("txtHora text=\"00:00\"", Lineas (s, "txtHora")[0]);
		Assert.Contains ("txtTituloPantalla text=\"HOTEL\"", s);
		Assert.Contains ("txtNewVersion text=\"Idle Business 1.0.1\\nLast updates:", s);
		Assert.Contains ("txtBocata text=\"Oh My. My first business, a hotel.", s);
		// The free room takes the first guest, who pays $45.
		Assert.Contains ("sound: cash 0.35", s);
		Assert.Equal ("txtDinero text=\"$745\"", Lineas (s, "txtDinero")[1]);
		Assert.Equal ("cama_normal sprite=camaOcupada color=white", Lineas (s, "cama_normal")[1]);
		Assert.Contains ("inactive: habitacion1", s);
		// A room for $30; the next costs $45.
		Assert.Equal ("txtDinero text=\"$715\"", Lineas (s, "txtDinero")[2]);
		Assert.Equal ("habitacion1 sprite=none color=grey", Lineas (s, "habitacion1")[0]);
		Assert.Contains ("txtPopUp text=\"Buy new room.\\nCost: $45\"", s);
		Assert.Equal ("txtHora text=\"01:05\"", Lineas (s, "txtHora")[1]);
		// The guest stayed 50 s: the room is free again.
		Assert.Equal ("cama_normal sprite=camaNormal color=grey", Lineas (j.Jugar ("show habitacion0"), "cama_normal")[0]);
		// Started again with the same file: no version screen, both rooms.
		s = j.Jugar ("show");
		Assert.DoesNotContain ("txtNewVersion", s);
		Assert.Equal (2, Lineas (s, "cama_normal").Count);
	}

	[Fact]
	public void SinDineroNoSeCompra ()
	{
		// $20 is below the $30 price of the first room, so the button is off and the money is
		// unchanged.
		string s = new Jugador ().ConDinero (20).Jugar ("show nuevaHabitacion", "click nuevaHabitacion", "show txtDinero");
		Assert.Equal ("nuevaHabitacion button=off", Lineas (s, "nuevaHabitacion")[0]);
		Assert.Equal ("txtDinero text=\"$20\"", Lineas (s, "txtDinero")[0]);
	}

	[Fact]
	public void Mejoras ()
	{
		// $700: five stays (40 x 1.6^n) and one guest rate leave too little for the rent.
		string s = new Jugador ().Jugar ("click abrirPanelUpgrades", "show panelUpgradesHotel",
			"click hotelUpgrade2", "click hotelUpgrade2", "click hotelUpgrade2", "click hotelUpgrade2", "click hotelUpgrade2",
			"click hotelUpgrade1", "show popUp", "show panelUpgradesHotel", "click mostrarPanelInfo", "show panelInfo");
		// Index 0 is the panel before the purchases and index 1 is after them: the fifth bar of
		// upgrade 2 fills, and upgrade 1 fills only its first bar.
		Assert.Equal ("hotelUpgrade2_barra4 image=barraVacia color=white fill=1", Lineas (s, "hotelUpgrade2_barra4")[0]);
		Assert.Equal ("hotelUpgrade2_barra4 image=barraLlena color=white fill=1", Lineas (s, "hotelUpgrade2_barra4")[1]);
		Assert.Equal ("hotelUpgrade1_barra0 image=barraLlena color=white fill=1", Lineas (s, "hotelUpgrade1_barra0")[1]);
		Assert.Equal ("hotelUpgrade1_barra1 image=barraVacia color=white fill=1", Lineas (s, "hotelUpgrade1_barra1")[1]);
		Assert.Contains ("txtPopUp text=\"Increase the client rate.\\nCost: 48\"", s);
		// Full, and short of money.
		Assert.Equal ("hotelUpgrade2 button=off", Lineas (s, "hotelUpgrade2")[1]);
		Assert.Equal ("hotelUpgrade0 button=off", Lineas (s, "hotelUpgrade0")[1]);
		Assert.Contains ("A guest arrives every 35 seconds.\\n\\nGuests stay 5 seconds in their rooms.", s);
	}

	[Fact]
	public void MejoraDeAlquiler ()
	{
		// Upgrade 0 raises the rent from $45 to $60.75 (45 × 1.35). The guest in the following 5 s
		// pays that amount, so it is also the total earned.
		string s = new Jugador ().Jugar ("click abrirPanelUpgrades", "click hotelUpgrade0", "wait 5", "click mostrarPanelInfo", "show txtInfo");
		Assert.Contains ("The price of renting a room is $60.75\\n\\nBy now, we have won $60.75 with the hotel.", s);
	}
}
