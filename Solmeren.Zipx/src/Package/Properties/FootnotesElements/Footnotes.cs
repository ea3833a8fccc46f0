namespace Solmeren.Zipx.Package.Properties.FootnotesElements
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    public class Footnotes : ZipxXmlBaseCollection<Footnote>
    {
        [Solmeren.Common.Attributes.PropertyVisibilityAttribute(false)]
        protected override Boolean IsMainElement
        {
            get { return true; }
        }

        public Footnotes() : base() { }

        public Footnotes(XElement xml) : base(xml) { }
                
        public Footnotes Add(String id, String tabName, String text)
        {
            this.list.Add(new Footnote 
                { 
                    Id = id, 
                    TabName = tabName, 
                    Text = text
                });
            return this;
        }

        /// <summary>
        /// Items for which IsNotNull is false are skipped, but the same instance is still returned
        /// for chaining.
        /// </summary>
        public Footnotes Add(Footnote item)
        {
            if (item.IsNotNull())
                this.list.Add(item);

            return this;
        }

        public Footnote GetById(String id)
        {
            var idclean = id.Replace("fnote://", "").ToLower();
            var footnotes = list.Where(zz => zz.Id.ToLower() == idclean);
            if (footnotes.IsNotNull() && footnotes.Count() > 0)
            {
                if (footnotes.Count() > 1)
                {
                    // The matches are copied to an array before removal because footnotes is a
                    // lazy query over list; every match after the first is removed, so First below
                    // still returns the earliest one.
                    var tofix = footnotes.ToArray();
                    for (int i = tofix.Length - 1; i > 0; i--)
                    {
                        list.Remove(tofix[i]);
                    }
                }

                return footnotes.First();
            }

            return null;
        }

        public Boolean Exists(String id)
        {
            var idclean = id.Replace("fnote://", "").ToLower();
            return list.Any(zz => zz.Id.ToLower() == idclean);
        }

        public List<Footnote> GetByTabName(String tabName)
        {
            // Matches tab names exactly and case-sensitively, and returns a new list.
            return list.Where(zz => zz.TabName == tabName).ToList();
        }

        protected override XName N(string localName)
        {
            return Get(localName, "footnotes");
        }
    }
}
