/*
 * Holds one titled row of decimal values, optionally flagged as a total.
 */
namespace ValmeTor.Data.Analytics
{
	/// <summary>
	/// Record equality compares Values by array reference, not by element contents.
	/// </summary>
	public record CashFlowRow (string Title, decimal[] Values, bool IsTotal = false);

}
