/*
 * Holds the distinct positions listed under one publish number of one year, loaded from the
 * references in ToInt order.
 */
using System;
using System.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public sealed class FootnotePublishNumberNumber : System.Collections.Generic.List<FootnotePublishNumberPosition>
    {
        internal void LoadData(LegalisRelationReferences references, string year, string number)
        {
            this.Number = number;

            // Only references matching both the year and the number count; a position already held
            // is skipped by the lookup below, so references with positions 10, 3, 10 give two
            // entries.
            var dataNum = references.Where(x => x.PublishNumberYear == year && x.PublishNumberNumber == number).Select(x => x.PublishNumberPosition).OrderBy(z => z.ToInt());
            foreach (string itemNum in dataNum)
            {
                var num = this.Where(x => x.Position == itemNum).FirstOrDefault();
                if (num.IsNull())
                {
                    FootnotePublishNumberPosition newNumber = new FootnotePublishNumberPosition();
                    newNumber.LoadData(itemNum);
                    this.Add(newNumber);
                }
            }
        }

        public string Number { get; internal set; }

        #region :: Object Consructor ::
        
        public FootnotePublishNumberNumber()
            : base()
        {
        }
        #endregion
    }
}
