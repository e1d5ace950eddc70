using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// Drives the player as a user would: types commands into it, with its own save file, and reads
/// what it prints. No run may print an exception.
/// </summary>
public class Jugador
{
	public string Prefs = Path.Combine (Path.GetTempPath (), "prefs-" + Guid.NewGuid () + ".txt");

	/// <summary>
	/// Plays with a decimal comma, as on a device set to such a culture (see StartupHook).
	/// </summary>
	public bool Coma;

	public string Jugar (params string[] comandos)
	{
		var info = new ProcessStartInfo ("dotnet", Path.Combine (AppContext.BaseDirectory, "Player.dll")) {
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			WorkingDirectory = Path.GetTempPath (),
		};
		info.Environment["PLAYERPREFS"] = Prefs;
		if (Coma)
			info.Environment["DOTNET_STARTUP_HOOKS"] = typeof (StartupHook).Assembly.Location;
		using Process p = Process.Start (info);
		var leida = p.StandardOutput.ReadToEndAsync ();
		foreach (string c in comandos)
			p.StandardInput.WriteLine (c);
		p.StandardInput.Close ();
		Assert.True (p.WaitForExit (300000));
		string salida = leida.Result;
		Assert.DoesNotContain ("Exception", salida);
		return salida;
	}

	/// <summary>
	/// A save with a figure of the business key set (35 is the money): start, quit, edit.
	/// </summary>
	public Jugador Con (params (int indice, double valor)[] cifras)
	{
		if (!File.Exists (Prefs))
			Jugar ("quit");
		string[] lineas = File.ReadAllLines (Prefs);
		for (int i = 0; i < lineas.Length; i++)
			if (lineas[i].StartsWith ("business=")) {
				string[] v = lineas[i].Substring (9).Split (',');
				foreach (var (indice, valor) in cifras)
					v[indice] = valor.ToString (System.Globalization.CultureInfo.InvariantCulture);
				lineas[i] = "business=" + string.Join (",", v);
			}
		File.WriteAllLines (Prefs, lineas);
		return this;
	}

	public Jugador ConDinero (double dinero)
	{
		return Con ((35, dinero));
	}

	public string[] Guardado (string clave)
	{
		return File.ReadAllLines (Prefs).First (l => l.StartsWith (clave + "=")).Substring (clave.Length + 1).Split (',');
	}

	/// <summary>
	/// The lines that show prints for objects of that name, in order.
	/// </summary>
	public static List<string> Lineas (string salida, string nombre)
	{
		return salida.Split ('\n').Where (l => l.StartsWith (nombre + " ")).ToList ();
	}

	public static int Cuenta (string salida, string linea)
	{
		return salida.Split ('\n').Count (l => l.StartsWith (linea));
	}
}
