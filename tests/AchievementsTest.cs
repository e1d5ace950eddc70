/*
 * Tests achievements and stats by running the player as a separate process. Con or ConDinero first
 * edits the save to set money or the day. The wait, show, click and hover commands then move game
 * time and the UI forward. The asserts search the printed output with Lineas and Cuenta: unlock
 * sounds, achievement panel entries, the popup, Kongregate submissions, the tutorial bubbles and
 * the achievement for hiring 24 programmers.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static Jugador;

public class AchievementsTest
{
	[Fact]
	public void Desbloqueo ()
	{
		// $1 B. and Day 3: achievements 27 and 0.
		string s = new Jugador ().Con ((35, 1000000000), (34, 3)).Jugar ("wait 5.9", "show panelMain", "wait 0.1", "show panelMain",
			"click achievsScreen", "show achiev27", "show achiev26", "hover achiev27", "show popUp", "wait 7.1", "show panelMain", "wait 20");
		// Only the first achievement sound is checked; it plays at volume 0.55.
		Assert.Equal ("sound: achiev 0.55", s.Split ('\n').First (l => l.StartsWith ("sound: achiev")));
		// Only the two unlocked achievements print a description line and an icon, in this order.
		Assert.Equal (new[] { "texto text=\"Reach Day 3.\"", "texto text=\"Reach a total of $1 B.\"" }, Lineas (s, "texto"));
		Assert.Equal (new[] { "icon image=days color=white fill=1", "icon image=money color=white fill=1" }, Lineas (s, "icon"));
		Assert.Equal ("achiev27 image=none color=(0.48, 0.93, 0.56, 0.75) fill=1", Lineas (s, "achiev27")[0]);
		Assert.Equal ("achiev26 image=none color=(0.8, 0.23, 0.14, 0.86) fill=1", Lineas (s, "achiev26")[0]);
		Assert.Contains ("txtPopUp text=\"Reach a total of $1 B.\"", s);
		// Kongregate receives the number of unlocked achievements, here 2.
		Assert.Contains ("kongregate: achievements 2", s);
	}

	[Fact]
	public void EstadisticasEnviadas ()
	{
		string s = new Jugador ().Jugar ("wait 24.9", "show txtDinero", "wait 0.1", "show txtDinero", "wait 20");
		string[] lineas = s.Split ('\n');
		// antes is the index of the first "$745" line, printed by the show at 24.9 s after the
		// first guest has paid. Nothing may be sent to Kongregate before it. By the end of the
		// remaining 20 s each stat has been sent twice.
		int antes = System.Array.IndexOf (lineas, "txtDinero text=\"$745\"");
		Assert.DoesNotContain (lineas.Take (antes), l => l.StartsWith ("kongregate"));
		Assert.Equal (2, Cuenta (s, "kongregate: money 745"));
		Assert.Equal (2, Cuenta (s, "kongregate: achievements 0"));
	}

	[Fact]
	public void Tutorial ()
	{
		var j = new Jugador ();
		// Each click moves to the next bubble. The fourth bubble appears only after the 120 s
		// wait.
		string s = j.Jugar ("show txtBocata", "click", "show txtBocata", "click", "click", "click", "click", "show txtBocata", "click", "show Canvas",
			"wait 120", "show txtBocata", "click", "show Canvas");
		List<string> burbujas = Lineas (s, "txtBocata");
		Assert.StartsWith ("txtBocata text=\"Oh My. My first business", burbujas[0]);
		Assert.StartsWith ("txtBocata text=\"It seems like our first guest", burbujas[1]);
		Assert.StartsWith ("txtBocata text=\"Let's just adquire a new room", burbujas[2]);
		Assert.StartsWith ("txtBocata text=\"Did you know that you can switch between business?", burbujas[3]);
		Assert.Equal (4, burbujas.Count);
		// Its flags saved, the tutorial doesn't show again.
		Assert.DoesNotContain ("txtBocata", j.Jugar ("wait 121", "show"));
	}

	[Fact]
	public void VeinticuatroProgramadores ()
	{
		// Indie is bought from the map and then 24 programmers are hired, with the save set to
		// $3,000,000 so that none of the purchases fails.
		var c = new List<string> { "click map", "click gotoindie", "click comprarIndie" };
		c.AddRange (Enumerable.Repeat ("click nuevoProgramador", 24));
		c.AddRange (new[] { "wait 6", "show panelMain" });
		string s = new Jugador ().ConDinero (3000000).Jugar (c.ToArray ());
		Assert.Contains ("texto text=\"Hire 24 programmers.\"", s);
	}
}
