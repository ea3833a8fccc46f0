/*
 * Orders units so that a zalaczniki unit goes last. Units whose sort key is zero or negative,
 * including null ones that get -1 from GetNumberValue, go first and tie with each other. The rest
 * follow in ascending GetNumberValue order.
 */
namespace VELVENEX.Editor.ZALNOLIO.GroupAndSort
{
    using System;
    using System.Collections.Generic;

    using CommonShared.Extensions;

    internal class UnitComparer : IComparer<Unit>
    {
        public int Compare(Unit x, Unit y)
        {
            if (x.IsNotNull() && y.IsNotNull())
            {
                if (x.Name == "zalaczniki")
                {
                    return 1;
                }
                if (y.Name == "zalaczniki")
                {
                    return -1;
                }
            }
            if (x.GetNumberValue() <= 0)
            {
                if (y.GetNumberValue() <= 0)
                {
                    return 0;
                }
                return -1;
            }
            if (y.GetNumberValue() <= 0)
            {
                return 1;
            }
            return x.GetNumberValue().CompareTo(y.GetNumberValue());
        }
    }
}
