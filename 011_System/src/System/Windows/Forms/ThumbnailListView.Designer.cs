using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Solmeren.Win.Control;

namespace System.Windows.Forms
{
   public partial class ThumbnailListView
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
   }
}
