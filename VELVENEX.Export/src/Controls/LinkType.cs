/*
 * Lists link target kinds: a URL, a legal act id, or a local file.
 */
namespace VELVENEX.Export.Controls
{
	public enum LinkType
	{
		Url,
		LegalActId,
		LocalFile
	}
}
