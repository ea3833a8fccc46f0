/*
 * Computes positions for drawing a page header. The header baseline sits marginTop below the top
 * of the page. The start and end points are inset by the side margin, and there is a start point
 * for right-aligned text of a given width. A row of dashes fills the width between two margins.
 */
using System.Drawing;
using Solmeren.Common;
using System.Text;
using Aspose.Pdf.Kit;
using System;

namespace VELVENEX.Export
{
    internal class PageHaderDrawingHelper
    {
        private float marginTop;
        private float marginBottom;
        private float marginSide;

        private Aspose.Pdf.Kit.PageSize pSize;
        private int topMarginPercent = 6;
        private int widthMarginPercent = 11;

        /// <summary>
        /// Here the margins are fixed lengths: 1.75 cm at top and bottom and 1.8 cm at each side.
        /// The landscape percentages are stored but do not affect these margins.
        /// </summary>
        public PageHaderDrawingHelper( PageSize size )
        {
            pSize = size;

            if ( pSize.IsLandscape )
            {
                topMarginPercent = 8;
                widthMarginPercent = 10;
            }

            const float margin = 1.75f;
            marginTop = margin.CentimetersToPoints();
            marginBottom = margin.CentimetersToPoints();
            marginSide = 1.8f.CentimetersToPoints();
        }

        /// <summary>
        /// The top and bottom margins are the given percent of the page height, and each side
        /// margin the given percent of the page width.
        /// </summary>
        public PageHaderDrawingHelper( PageSize size, int tomMarginProcent, int leftRightMarginPercent )
        {
            pSize = size;
            topMarginPercent = tomMarginProcent;
            widthMarginPercent = leftRightMarginPercent;

            marginTop = pSize.Height * topMarginPercent / 100;
            marginBottom = marginTop;
            marginSide = pSize.Width * widthMarginPercent / 100;
        }

        public PointF getDrawingBottomLine()
        {
            PointF p = new PointF();
            p.X = 0;
            // Y is the page height less marginTop. For example, an 842-point-high page built with
            // 6 percent gives marginTop 50.52 and Y 791.48.
            p.Y = pSize.Height - marginTop;
            return p;
        }

        public PointF getDrawingLeftStartPosition()
        {
            PointF p = new PointF();
            p.X = 0;
            p.X = marginSide;
            p.Y = getDrawingBottomLine().Y;
            return p;
        }

        public PointF getDrawingRightEndPosition()
        {
            PointF p = new PointF();
            p.X = 0;
            p.X = pSize.Width - marginSide;
            p.Y = getDrawingBottomLine().Y;
            return p;
        }

        public PointF getDrawingPositionOfActPosition( float textWidth )
        {
            PointF p = getDrawingRightEndPosition();
            // Shifts the start left by the text width, so the text ends exactly at the right
            // margin.
            p.X = p.X - textWidth;
            p.Y = getDrawingBottomLine().Y;
            return p;
        }

        public string getHeaderLineText( float textWidth, float pageWidth, float leftMargin, float rightMargin )
        {
            float widthForText = pageWidth - (leftMargin + rightMargin);
            // Number of dash characters, each textWidth wide, that fit between the margins. For
            // example, page width 600, margins 50 and 50 and width 10 give 50 dashes.
            int count = (widthForText / textWidth).ToInt();
            StringBuilder sb = new StringBuilder();
            for ( int i = 0; i < count; i++ )
            {
                sb.Append( "—" );
            }
            return sb.ToString();
        }
    }
}
