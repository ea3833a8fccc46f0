/*
 * A list of black-list entries, with lookup by key and a save routine that writes the entries as
 * hex-encoded JSON text.
 */
using Solmeren.Extensions.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Legislator.UI.Models
{
  public class BlackList : List<BlackListItem>, IBlackList
  {
    public BlackListItem Get(string key)
    {
      // Returns the first entry whose key is exactly equal, or null when none matches.
      return this.Where(x => x.Key == key).FirstOrDefault();
    }

    public void SaveData(string filePath)
    {

      var json = this.SerializeObject(false);
      var base64 = StringToBinary(json);

      File.WriteAllText(filePath, base64);
    }

    /// <summary>
    /// Produces hex, not Base64: "AB" becomes bytes 0x41 0x42, BitConverter gives "41-42", and
    /// removing the dashes leaves "4142".
    /// </summary>
    private string StringToBinary(string data)
    {
      return System.BitConverter.ToString(Encoding.UTF8.GetBytes(data)).Remove(new string[] { "-" });
    }



  }
}
