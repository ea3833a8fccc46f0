/*
 * Holds a file name and an icon index as a plain mutable value pair.
 */
using System;

namespace System.Drawing
{
    public struct EmbeddedIconInfo
    {
        #region Variables
        public System.String FileName;
        public System.Int32 IconIndex;
        #endregion
    }
}
