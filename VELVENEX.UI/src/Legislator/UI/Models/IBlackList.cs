/*
 * List of BlackListItem entries with lookup by key and saving to a file path.
 */
using System.Collections.Generic;

namespace Legislator.UI.Models
{
	public interface IBlackList : IList<BlackListItem>
	{
		BlackListItem Get(string key);

		void SaveData(string filePath);
	}
}
