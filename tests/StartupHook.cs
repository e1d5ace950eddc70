using System.Globalization;

/// <summary>
/// Loaded into the player by DOTNET_STARTUP_HOOKS when a test plays as on a device whose culture
/// writes a decimal comma and a point between thousands (see Jugador.Coma).
/// </summary>
class StartupHook
{
	public static void Initialize ()
	{
		var cultura = (CultureInfo)CultureInfo.InvariantCulture.Clone ();
		cultura.NumberFormat.NumberDecimalSeparator = ",";
		cultura.NumberFormat.NumberGroupSeparator = ".";
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = cultura;
	}
}
