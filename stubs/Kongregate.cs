// Stand-in for the Kongregate stats service: a submitted stat is printed, not sent.
using System;

public static class Kongregate
{
	public static void SubmitData(string statName, int value)
	{
		Console.WriteLine("kongregate: " + statName + " " + value);
	}
}
