/*
 * Groups references by publish-number year into a list of FootnotePublishNumberYear objects, each
 * loading its numbers and positions from the same references.
 */
using System;
using System.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public sealed class FootnotePublishNumber : System.Collections.Generic.List<FootnotePublishNumberYear>
    {
        public void LoadData(LegalisRelationReferences references)
        {
            // Years are ordered as text, while numbers and positions are ordered by ToInt;
            // references with years 2020, 2019, 2020 give years 2019 then 2020, one entry each,
            // appended to whatever the list already holds.
            var data = references.OrderBy(x => x.PublishNumberYear).DistinctBy(y => y.PublishNumberYear);
            foreach (var item in data)
            {
                FootnotePublishNumberYear newItem = new FootnotePublishNumberYear();
                newItem.LoadData(references, item.PublishNumberYear);
                this.Add(newItem);
            }
        }

        #region :: Object Consructor ::
        
        public FootnotePublishNumber()
            : base()
        {
        }
        #endregion
    }
}
