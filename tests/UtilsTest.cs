/*
 * Checks representarNumero: thousands commas below a million, two decimals for 0 and 0.5, the M.,
 * B. and T. suffixes with trailing zeros dropped, and a minus sign kept.
 */
using Xunit;

public class UtilsTest
{
	[Fact]
	public void RepresentarNumero ()
	{
		Assert.Equal ("1,234", Utils.representarNumero (1234));
		Assert.Equal ("999,999", Utils.representarNumero (999999));
		Assert.Equal ("0.00", Utils.representarNumero (0));
		Assert.Equal ("0.50", Utils.representarNumero (0.5f));
		Assert.Equal ("2.5 M.", Utils.representarNumero (2500000));
		Assert.Equal ("1 B.", Utils.representarNumero (1000000000));
		Assert.Equal ("3.25 T.", Utils.representarNumero (3250000000000));
		Assert.Equal ("-1,500", Utils.representarNumero (-1500));
	}
}
