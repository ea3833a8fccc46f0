/*
 * A black-list entry keyed by Key, with a validity flag, message text and a date.
 */
using System;

namespace Legislator.UI.Models
{
  public class BlackListItem : IBlackListItem
  {
    public string Key { get; set; }
    public bool IsValid { get; set; }

    public string MessageText { get; set; }

    public DateTime Date { get; set; }

  }
}
