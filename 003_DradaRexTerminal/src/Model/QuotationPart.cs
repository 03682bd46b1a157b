/*
 * Names the five fields of a quotation bar, starting from Open at zero.
 */
namespace DradaRex.Terminal.Model
{
	public enum QuotationPart
	{
		Open = 0,
		High,
		Low,
		Close,
		Volume
	}
}
