/*
 * Holds an attachment's name and a main-attachment flag, keeping only the last '/'-separated
 * segment of the given path as the name; for example, "att/doc.pdf" becomes "doc.pdf".
 */
namespace DALDADOR.Common.LegalActs.Model
{
    using System;

    public class LegalActSectionAttachment
    {
        
        public bool IsMain { get; private set; }
        public string Name { get; private set; }

        public LegalActSectionAttachment(string name, bool isMain)
        {
            var names = name.Split('/');

            if (names.Length > 0)
            {
                Name = names[names.Length - 1];
            }
            else
            {
                Name = name;
            }

            IsMain = isMain;
        }
    }
}
