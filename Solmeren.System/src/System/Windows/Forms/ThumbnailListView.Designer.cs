using System.Drawing.Drawing2D;
using System.Windows.Forms;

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
