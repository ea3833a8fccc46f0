/*
 * Lists where the application can be located; None (-1) means no location.
 */
namespace VELVENEX.UI
{
	public enum ApplicationLocation
	{
		LocalComputer = 0,
		NetworkShare = 1,
		LocalAppPath = 2,
		None = -1
	}
}
