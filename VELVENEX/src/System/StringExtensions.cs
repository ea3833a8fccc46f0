using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace System
{
  /// <summary>
  /// Класс утилит
  /// </summary>
  public static class StringExtensions
  {
    /// <summary>
    /// Выделение имени пользователя из строки
    /// </summary>
    /// <param name="domainAndUser">строка с именем пользователя и доменом</param>
    /// <returns>имя пользователя</returns>
    public static string GetUserName( this string domainAndUser )
    {
      // A null input throws NullReferenceException here.
      if( domainAndUser.Contains( "\\" ) )
      {
        var user = domainAndUser.Split( '\\' );
        if( user.Length > 1 )
        {
          // The last segment wins, so "a\b\c" gives "c" and a trailing backslash as in "domain\"
          // gives an empty string.
          return user[ user.Length - 1 ];
        }
      }
      return domainAndUser;
    }

    /// <summary>
    /// Nowy unikalny identyfikator (jak string.Empty.GenerateId())
    /// </summary>
    public static string GenerateId()
    {
      return string.Empty.GenerateId();
    }
  }
}
