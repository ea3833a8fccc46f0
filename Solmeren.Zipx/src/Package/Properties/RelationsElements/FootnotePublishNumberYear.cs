/*
 * Holds the publish numbers of one year, each a FootnotePublishNumberNumber that lists its own
 * positions.
 */
using System;
using System.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public sealed class FootnotePublishNumberYear : System.Collections.Generic.List<FootnotePublishNumberNumber>
    {
        internal void LoadData(LegalisRelationReferences references, string year)
        {
            this.Year = year;

            // A number appears once per reference carrying it, so the same number can be met
            // several times in this loop.
            var dataNum = references.Where(x=>x.PublishNumberYear == year).Select(x => x.PublishNumberNumber).OrderBy(z=>z.ToInt());
            foreach (string itemNum in dataNum)
            {
                var num = this.Where(x => x.Number == itemNum).FirstOrDefault();
                if (num.IsNull())
                {
                    FootnotePublishNumberNumber newNumber = new FootnotePublishNumberNumber();
                    newNumber.LoadData(references, year, itemNum);
                    this.Add(newNumber);
                }
                else
                    num.LoadData(references, year, itemNum);
            }
        }

        public string Year { get; internal set; }


        #region :: Object Consructor ::
        
        public FootnotePublishNumberYear()
            : base()
        {
        }
        #endregion
    }
}
