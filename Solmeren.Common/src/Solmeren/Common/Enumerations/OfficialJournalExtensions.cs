/*
 * Reads metadata attached as attributes to OfficialJournal enum members and exposes it as
 * extension methods, plus one reverse lookup from a database name string. Each getter finds the
 * member's field by reflection from its name, reads the first attribute of one kind and falls back
 * to null or an empty string when the attribute is absent or the lookup throws. GetPublishLink
 * combines several of these getters: it reads the member's Voivodeship, takes that voivodeship's
 * base link and appends the symbol, the year, an optional number and the position.
 * GetOfficialJournalByDbName maps known database names back to members and gives a default for any
 * other name.
 */
namespace Solmeren.Common.Enumerations
{
    using Solmeren.Common.Attributes;
    using System;
    using System.Reflection;

    /// <summary>
    /// Klasa statyczna reprezentuje rozszerzenie typu wyliczeniowego reprezentującego poszczególne 
    /// Dzienniki Urzędowe dla województw.
    /// </summary>
    public static class OfficialJournalExtensions
    {
        /// <summary>
        /// Zwraca typ Dziennika Urzędowego.
        /// </summary>
        /// <returns>Typ Wojewódzki lub Zbiorczy</returns>
        public static OfficialJournalType? GetJournalType(this OfficialJournal value)
        {
            try
            {
                // The field is looked up by the member's name, so a value not defined in the enum
                // has no matching field; fi is then null, the next line throws, and the catch
                // turns that into null.
                FieldInfo fi = value.GetType().GetField(value.ToString());
                JournalTypeAttribute[] attributes = (JournalTypeAttribute[])fi.GetCustomAttributes(typeof(JournalTypeAttribute), false);

                // Only the first attribute counts if a member carries several. A missing attribute
                // gives null rather than a default type.
                return (attributes.Length > 0) ? (OfficialJournalType?)attributes[0].Type : null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Czy Dziennik Urzędowy jest podanego typu.
        /// </summary>
        public static bool Is(this OfficialJournal value, OfficialJournalType type)
        {
            OfficialJournalType? t = value.GetJournalType();

            // A member without a JournalTypeAttribute, or one whose lookup failed, has a null type
            // and so never matches any type here.
            if (t.HasValue && t.Value == type) return true;

            return false;
        }

        /// <summary>
        /// Reads the voivodeship from VoivodeshipAttribute. GetPublishLink depends on this, so a
        /// member without the attribute never gets a link.
        /// </summary>
        public static Voivodeship? GetVoivodeship(this OfficialJournal value)
        {
            try
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                VoivodeshipAttribute[] attributes = (VoivodeshipAttribute[])fi.GetCustomAttributes(typeof(VoivodeshipAttribute), false);

                return (attributes.Length > 0) ? (Voivodeship?)attributes[0].Voivodeship : null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Callers can get two kinds of empty result: an empty string when the member has no
        /// VoivodeshipAttribute, and null when the reflection lookup throws, for example for an
        /// undefined enum value.
        /// </summary>
        public static string GetDatabaseName(this OfficialJournal value)
        {
            try
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                VoivodeshipAttribute[] attributes = (VoivodeshipAttribute[])fi.GetCustomAttributes(typeof(VoivodeshipAttribute), false);

                return (attributes.Length > 0) ? (string)attributes[0].DatabaseName : string.Empty;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the Name of GenetiveNameAttribute. Both a missing attribute and a failed lookup
        /// give an empty string.
        /// </summary>
        public static string GetGenetiveName(this OfficialJournal value)
        {
            try
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                GenetiveNameAttribute[] attributes = (GenetiveNameAttribute[])fi.GetCustomAttributes(typeof(GenetiveNameAttribute), false);

                return (attributes.Length > 0) ? (string)attributes[0].Name : string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The symbol becomes the second path segment of a publish link. An empty symbol still
        /// yields a link, with an empty segment, such as base//2015/120.
        /// </summary>
        public static string GetSymbol(this OfficialJournal value)
        {
            try
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                SymbolAttribute[] attributes = (SymbolAttribute[])fi.GetCustomAttributes(typeof(SymbolAttribute), false);

                if (attributes != null && attributes.Length > 0)
                {
                    return attributes[0].Symbol;
                }
            }
            catch
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// This overload passes no journal number, so it only produces a link for years from 2012
        /// on and returns an empty string for earlier years.
        /// </summary>
        public static string GetPublishLink(this OfficialJournal value, int year, int position)
        {
            return GetPublishLink(value, year, null, position);
        }

        public static string GetPublishLink(this OfficialJournal value, int year, int? number, int position)
        {
            try
            {
                Voivodeship? voivodeship = value.GetVoivodeship();

                if (voivodeship.HasValue)
                {
                    // The base link comes from the voivodeship. If it is null or empty, the method
                    // returns an empty string.
                    string baseLink = voivodeship.Value.GetJournalLink();

                    if (!string.IsNullOrEmpty(baseLink))
                    {
                        // Years before 2012 use a five-part path that includes the journal number,
                        // and they need one; a missing number falls through to the empty string.
                        // Example: year 2011, number 5, position 120 gives base/symbol/2011/5/120,
                        // while year 2015, position 120 gives base/symbol/2015/120 and ignores any
                        // number.
                        if (year < 2012)
                        {
                            if (number.HasValue)
                            {
                                return string.Format("{0}/{1}/{2}/{3}/{4}",
                                        baseLink,
                                        value.GetSymbol(),
                                        year,
                                        number.Value,
                                        position);
                            }
                        }
                        else
                        {
                            return string.Format("{0}/{1}/{2}/{3}",
                                        baseLink,
                                        value.GetSymbol(),
                                        year,
                                        position);
                        }
                    }
                }
            }
            catch
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Zwraca wartość wyliczeniową OfficialJournal na podstawie wartości DatabaseName przypisanej za pomocą atrybutów VoivodeshipAttribute.
        /// </summary>
        public static OfficialJournal GetOfficialJournalByDbName(this string dbName)
        {
            // This is the default result: any name not listed below, including an empty string,
            // maps to MAZOWIECKI rather than failing.
            OfficialJournal result = OfficialJournal.MAZOWIECKI;

            // Lowercasing makes the lookup ignore the caller's casing. A null dbName throws
            // NullReferenceException here, because the method has no try block.
            switch (dbName.ToLower())
            {
                case "epoczta3_muw":
                    result = OfficialJournal.MAZOWIECKI;
                    break;

                case "epoczta3_puw":
                    result = OfficialJournal.PODKARPACKI;
                    break;

                case "epoczta3_ouw":
                    result = OfficialJournal.OPOLSKI;
                    break;

                case "epoczta3_luw":
                    result = OfficialJournal.LUBUSKI;
                    break;

                case "epoczta3_duw":
                    result = OfficialJournal.DOLNOSLASKI;
                    break;

                case "epoczta3_uwl":
                    result = OfficialJournal.LODZKI;
                    break;

                case "epoczta3_uwb":
                    result = OfficialJournal.PODLASKI;
                    break;

                case "epoczta3_suw":
                    result = OfficialJournal.SWIETOKRZYSKI;
                    break;

                case "epoczta3_zuw":
                    result = OfficialJournal.ZACHODNIOPOMORSKI;
                    break;

                case "epoczta3_kuw":
                    result = OfficialJournal.KUJAWSKO_POMORSKI;
                    break;

                case "epoczta3_uwk":
                    result = OfficialJournal.SLASKI;
                    break;

                case "epoczta3_uwm":
                    result = OfficialJournal.MALOPOPLSKI;
                    break;

                case "epoczta3_uwp":
                    result = OfficialJournal.POMORSKI;
                    break;

                case "epoczta3_lub":
                    result = OfficialJournal.LUBELSKI;
                    break;

                case "epoczta3_uww":
                    result = OfficialJournal.WIELKOPOLSKI;
                    break;

                case "epoczta3_uwo":
                    result = OfficialJournal.WARMINSKO_MAZURSKI;
                    break;

                case "epoczta3_nbp":
                    result = OfficialJournal.NARODOWY_BANK_POLSKI;
                    break;

                case "epoczta3_minrol":
                    result = OfficialJournal.MINISTRA_ROLNICTWA_I_ROZWOJU_WSI;
                    break;

                // dla pokazowki aplikacji

                case "ePoczta3_pokazowka":
                    result = OfficialJournal.MAZOWIECKI;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns the Name of JournalNameAttribute. A missing attribute and a failed lookup both
        /// give an empty string.
        /// </summary>
        public static string GetJournalName(this OfficialJournal value)
        {
            try
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                JournalNameAttribute[] attributes = (JournalNameAttribute[])fi.GetCustomAttributes(typeof(JournalNameAttribute), false);
                if (attributes != null && attributes.Length > 0)
                {
                    return attributes[0].Name;
                }
            }
            catch
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns PublishAddress from PublishAddressAttribute, with the same fallback to an empty
        /// string when the attribute is missing or the lookup fails.
        /// </summary>
        public static string GetPublishAddress(this OfficialJournal value)
        {
            try
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                PublishAddressAttribute[] attributes = (PublishAddressAttribute[])fi.GetCustomAttributes(typeof(PublishAddressAttribute), false);

                if (attributes != null && attributes.Length > 0)
                {
                    return attributes[0].PublishAddress;
                }
            }
            catch
            {
            }

            return string.Empty;
        }
    }
}
