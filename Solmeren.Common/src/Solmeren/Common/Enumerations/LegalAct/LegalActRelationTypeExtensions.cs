/*
 * Reads metadata attributes placed on enum members through reflection. Each method looks up the
 * field named by the value, takes the first matching attribute, and falls back to a default when
 * the attribute is absent. Any exception during the lookup is swallowed and mapped to a fixed
 * result, which for IsRelationKindVisable differs from its absent-attribute default.
 */
using System.Reflection;
using Solmeren.Common.Attributes;

namespace Solmeren.Common.Enumerations.LegalAct
{
    public static class LegalActRelationTypeExtensions
    {
        public static string GetSlaveName(this LegalActRelationType value)
        {
            try
            {
                // ToString yields the member name that GetField needs; an undefined value such as
                // (LegalActRelationType)999 prints as "999", GetField returns null, and the
                // resulting exception makes this method return an empty string.
                FieldInfo fi = value.GetType().GetField(value.ToString());
                var attributes = (SlaveNameAttribute[]) fi.GetCustomAttributes(typeof (SlaveNameAttribute), false);

                // A member without SlaveNameAttribute falls back to its own name.
                return attributes.Length > 0 ? attributes[0].Name : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string GetMasterName(this LegalActRelationType value)
        {
            try
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                var attributes = (MasterNameAttribute[])fi.GetCustomAttributes(typeof(MasterNameAttribute), false);

                return attributes.Length > 0 ? attributes[0].Name : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        public static LegalActRelationKind GetRelationKind(this LegalActRelationType value)
        {
            try
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                var attributes = (RelationKindAttribute[]) fi.GetCustomAttributes(typeof (RelationKindAttribute), false);

                // Members without RelationKindAttribute, like failed lookups, are treated as
                // Basic.
                return attributes.Length > 0 ? attributes[0].RelationKind : LegalActRelationKind.Basic;
            }
            catch
            {
                return LegalActRelationKind.Basic;
            }
        }

        public static bool IsRelationKindVisable(this LegalActRelationKind value)
        {
            try
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                var attributes = (VisibleAttribute[]) fi.GetCustomAttributes(typeof (VisibleAttribute), false);

                // A missing VisibleAttribute means visible, whereas a failed lookup in the catch
                // reports not visible.
                return attributes.Length > 0 ? attributes[0].IsVisible : true;
            }
            catch
            {
                return false;
            }
        }

        public static bool IsInvalidating(this LegalActRelationType value)
        {
            try
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                var attributes = (InvalidatingAttribute[]) fi.GetCustomAttributes(typeof (InvalidatingAttribute), false);

                // Only the presence of InvalidatingAttribute matters; none of its members are
                // read.
                return attributes.Length > 0;
            }
            catch
            {
                return false;
            }
        }

        public static bool IsAmendment(this LegalActRelationType value)
        {
            try
            {
                FieldInfo fi = value.GetType().GetField(value.ToString());
                var attributes = (AmendmentAttribute[])fi.GetCustomAttributes(typeof(AmendmentAttribute), false);

                return attributes.Length > 0;
            }
            catch
            {
                return false;
            }
        }

    }
}
