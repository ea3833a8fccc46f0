/*
 * Holds an employee's name and function, and splits the surname into the numbered segments that
 * XPersonSurname expects.
 */
using System;
using System.Collections.Generic;
using Solmeren.OfficeMailbox.Request.Meta;

namespace Solmeren.OfficeMailbox.Request
{
    public sealed class RequestEmployeeData
    {
        public string FirstName { get; set; }
        public string Surname { get; set; }
        public string Function { get; set; }
        internal List<XPersonSurname> GetSurname()
        {
            var result = new List<XPersonSurname>();
            // Spaces, hyphens and en dashes separate parts, and empty pieces are dropped, so "A -
            // B" gives two parts. Surname must not be null. Each part's index is cast to
            // XSurnameSegment, so the first part gets value 0.
            var surnames = Surname.Split(new[] { ' ', '-', '–' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < surnames.Length; i++)
            {
                result.Add(new XPersonSurname()
                {
                    Segment = (XSurnameSegment)i,
                    Value = surnames[i]
                });
            }
            return result;
        }
    }
}
