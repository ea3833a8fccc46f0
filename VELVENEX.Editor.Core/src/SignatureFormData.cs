/*
 * Holds the fields of a signature template and defines its display text, emptiness test and
 * field-by-field value comparison.
 */
using System;
using Solmeren.Zipx.Package.RootElements.Common.Enumerations;

namespace VELVENEX.Editor.Core
{
    public sealed class SignatureFormData
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Title { get; set; }
        public string Function { get; set; }
        public int AuthorityType { get; set; }
        public string ApprovedBy { get; set; }
        public int Alignment { get; set; }
        public SignatureType Type { get; set; }
        public override string ToString()
        {
            try
            {
                // If formatting throws, the fixed label below is returned instead.
                return "{0} {1}".FormatString(FirstName, LastName);
            }
            catch { }
            return "Szablon podpisu";
        }
        /// <summary>
        /// Metoda informująca czy szablon podpisu zawiera dane.
        /// </summary>
        /// <returns>true - jeżeli szablon jest pusty.</returns>
        public bool IsEmpty()
        {
            // Alignment 1 and AuthorityType 0 count as the empty defaults. Type is not checked, so
            // two templates that differ only in Type are both empty.
            return Alignment == 1
                && AuthorityType == 0
                && ApprovedBy.IsNullOrEmpty()
                && FirstName.IsNullOrEmpty()
                && LastName.IsNullOrEmpty()
                && Title.IsNullOrEmpty()
                && Function.IsNullOrEmpty();
        }
        /// <summary>
        /// Metoda porównująca dane w obiektach.
        /// </summary>
        /// <param name="obj"></param>
        public override bool Equals(object obj)
        {
            // Null fails this test and reaches base.Equals, which returns false for null; any
            // other type is compared by reference.
            if (obj is SignatureFormData)
            {
                var model = obj as SignatureFormData;
                if (!model.Alignment.Equals(Alignment))
                    return false;
                if (!model.AuthorityType.Equals(AuthorityType))
                    return false;
                // string.Equals treats two nulls as equal but null and "" as different, while
                // IsEmpty treats them alike, so two empty templates can still be unequal.
                if (!string.Equals(model.ApprovedBy, ApprovedBy))
                    return false;
                if (!string.Equals(model.FirstName, FirstName))
                    return false;
                if (!string.Equals(model.LastName, LastName))
                    return false;
                if (!string.Equals(model.Title, Title))
                    return false;
                if (!string.Equals(model.Function, Function))
                    return false;
                if (!model.Type.Equals(Type))
                    return false;
                return true;
            }
            return base.Equals(obj);
        }
        /// <summary>
        /// Metoda zwracająca kod skrótu instancji klasy
        /// </summary>
        /// <returns>int.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

    }
}
