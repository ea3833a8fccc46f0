/*
 * Decides whether a license key string is acceptable for an institution. A Licensing object is
 * built from the key, then three checks run in order: the object's own validity check, its tax
 * number against the institution's TaxId, and its expiration date against the current local time.
 * The first failing check is logged and ends the call. The Zalnolio variant adds a final
 * license-type check. Overloads without an institution use the main institution from ConfigFile.
 */
using System;
using VELVENEX.Configuration;
using VELVENEX.Configuration.ConfigFileElements;
using VELVENEX.Security;

namespace VELVENEX.Editor.UI.Common
{
  public static class LicenseKeyValidator
  {
    public static bool IsValidLicenseKey( string key )
    {
      return IsValidLicenseKey( key, ConfigFile.GetMainInstitutionData() );
    }

    /// <summary>
    /// Czy licencja o podanym numerze jest poprawna
    /// </summary>
    public static bool IsValidLicenseKey( string key, InstitutionData institution )
    {
      // Any exception, including one from parsing the key or from a null institution, yields false
      // without a log entry.
      try
      {
        Licensing l            = new Licensing( key );
        String taxId           = institution.TaxId;

        if( !l.IsValid() )
        {
          ConfigFile.Log( "Nieprawidłowy klucz" );
          return false;
        }

        // This is a plain ordinal, case-sensitive string comparison, so a tax id that differs only
        // in formatting, such as spaces or dashes, fails.
        if( l.TaxNumber != taxId )
        {
          ConfigFile.Log( String.Format( "NIP w kluczu niezgodny z NIPem instytucji - Instytcja: {0}, Klucz: {1}", institution.TaxId, l.TaxNumber ) );
          return false;
        }

        // The comparison is strict and uses local time, so a key that expires at exactly the
        // current instant still passes.
        if( DateTime.Now > l.ExpirationDate )
        {
          ConfigFile.Log( String.Format( "Klucz utracił ważność: {0}", l.ExpirationDate ) );
          return false;
        }
      }
      catch
      {
        return false;
      }

      return true;
    }

    public static bool IsValidZalnolioLicenseKey( string key )
    {
      return IsValidZalnolioLicenseKey( key, ConfigFile.GetMainInstitutionData() );
    }

    /// <summary>
    /// Czy licencja o podanym numerze jest poprawna - wersja ZALNOLIO
    /// </summary>
    public static bool IsValidZalnolioLicenseKey( string key, InstitutionData institution )
    {
      try
      {
        Licensing licensing   = new Licensing( key );
        String taxId          = institution.TaxId;

        if( !licensing.IsValid() )
        {
          ConfigFile.Log( "Nieprawidłowy klucz" );
          return false;
        }
        
        // czy numer NIP jest zgodny z aktualnym numerem NIP?
        if( licensing.TaxNumber != taxId )
        {
          ConfigFile.Log( String.Format( "NIP w kluczu niezgodny z NIPem instytucji - Instytcja: {0}, Klucz: {1}", institution.TaxId, licensing.TaxNumber ) );
          return false;
        }

        // czy licencja nie wygasła (nie jest starsza niż dzisiaj)?
        if( DateTime.Now > licensing.ExpirationDate )
        {
          ConfigFile.Log( String.Format( "Klucz utracił ważność: {0}", licensing.ExpirationDate ) );
          return false;
        }

        // czy typ licencji jest inny niż ZALNOLIO?
        if( licensing.LicenceType != LicenseType.Zalnolio )
          return false;
      }
      catch
      {
        return false;
      }

      // This is reached only when every earlier check passed and the type is Zalnolio. A wrong
      // type is rejected above without logging.
      return true;
    }
  }
}
