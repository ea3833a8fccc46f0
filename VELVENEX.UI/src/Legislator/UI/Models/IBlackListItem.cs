/*
 * Black list entry contract: a key, a validity flag, message text and a date, all settable.
 */
using System;

namespace Legislator.UI.Models
{
	public interface IBlackListItem
	{
		String Key { get; set; }

		Boolean IsValid { get; set; }

		String MessageText { get; set; }

		DateTime Date { get; set; }
	}
}
