/*
 * dbreak draws a two-terminal part with no body rectangle. It has two leads that end in terminal
 * circles and a third circle at the inner end of one lead. Between the inner ends it draws either
 * a straight line or, when edgesRemoved is set, a slanted line starting at that circle. Directions
 * 0 and 2 share one horizontal layout of leads and terminals, and 1 and 3 share one vertical
 * layout; within each pair, direction only moves the third circle and the slanted line. draw
 * writes dian1.pos to index3 and dian2.pos to index2, and the two terminal hit tests check boxes
 * around those points on the unscaled rect2.
 */
using System;
using System.Linq;
using System.Drawing;

namespace 试验版
{
    class dbreak : element
    {
        public dbreak(Graphics gra)
            : base(gra)
        {
            // Replaces the dian1 and dian2 that the base constructor already made with new ones
            // bound to this part; rect2 keeps the base default (60,60,50,25).
            dian1 = new dian(this, gra);
            dian2 = new dian(this, gra);
            sbname = "bbr";
        }
        /// <summary>
        /// Hit test on rect2, where the body is drawn, with edges inclusive as in Break.
        /// </summary>
        public override bool ispick(Point p)
        {
            return p.X >= rect2.X && p.X <= rect2.X + rect2.Width && p.Y >= rect2.Y && p.Y <= rect2.Y + rect2.Height;
        }
        /// <summary>
        /// Scales rect2 about its top-left corner.
        /// </summary>
        public override void Resize(float scale)
        {
            rect2.Width *= scale;
            rect2.Height *= scale;
        }
        /////////////////已旋转pickpoint判定
        public override bool ispickpoint(System.Drawing.Point p)
        {
            int num4 = 0;
            int num1 = 0;
            int num2 = 0;
            int num3 = 0;
            // The size comes from the base rect width, so resizing rect2 leaves the terminal size
            // at its default 6.25.
            float sizeE = rect.Width / 8;
            if (direction % 4 == 0)
            {
                num3 = 1;
                num1 = 0; num4 = 0; num2 = 0;
            }
            else if (direction % 4 == 1)
            {
                num3 = 0;
                num1 = 0; num4 = 1; num2 = 0;
            }
            else if (direction % 4 == 2)
            {
                num3 = 0;
                num1 = 0; num4 = 0; num2 = 1;
            }
            else
            {
                num3 = 0;
                num4 = 0; num1 = 1; num2 = 0;
            }
            // This is the same index2 as in draw, but on the unscaled rect2; with the default
            // rect2, directions 0 and 2 both give (10, 72.5), and 1 and 3 both give (85, 110).
            PointF index2 = new PointF(rect2.X - (num3 + num2) * rect2.Width + (num4 + num1) * rect2.Width / 2, rect2.Y + (num3 + num2) * rect2.Height / 2 + 2 * (num4 + num1) * rect2.Height);

            float pointX = index2.X - (num3 + num2) * sizeE - (num4 + num1) * sizeE / 2 + sizeE;
            float pointY = index2.Y - (num3 + num2) * sizeE / 2 + sizeE;
            // The box has side sizeE: X 3.75 to 10 and Y 69.375 to 75.625 for the horizontal
            // example. The point tested is index2, where draw places dian2, not dian1.
            if (p.X >= index2.X - (num3 + num2) * sizeE - (num4 + num1) * sizeE / 2 && p.X <= pointX && p.Y >= index2.Y - (num3 + num2) * sizeE / 2 && p.Y <= pointY)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /////////////////已旋转pickpoint2判定
        public override bool ispickpoint2(System.Drawing.Point p)
        {
            int num4 = 0;
            int num1 = 0;
            int num2 = 0;
            int num3 = 0;
            float sizeE = rect.Width / 8;
            if (direction % 4 == 0)
            {
                num3 = 1;
                num1 = 0; num4 = 0; num2 = 0;
            }
            else if (direction % 4 == 1)
            {
                num3 = 0;
                num1 = 0; num4 = 1; num2 = 0;
            }
            else if (direction % 4 == 2)
            {
                num3 = 0;
                num1 = 0; num4 = 0; num2 = 1;
            }
            else
            {
                num3 = 0;
                num4 = 0; num1 = 1; num2 = 0;
            }
            // index3 sits one width right of the right edge in the horizontal layout, (160, 72.5)
            // by default, or one height above the top in the vertical layout, (85, 35).
            PointF index3 = new PointF(rect2.X + (num3 + num2) * 2 * rect2.Width + (num4 + num1) * rect2.Width / 2, rect2.Y + (num3 + num2) * rect2.Height / 2 - (num4 + num1) * rect2.Height);
            // The far edges use fixed offsets of 3 and 6 in place of sizeE/2 and sizeE, so the
            // horizontal example spans X 160 to 166.25 and Y 69.375 to 75.75.
            float pointX = index3.X - (num4 + num1) * 3 + sizeE;
            float pointY = index3.Y - (num3 + num2) * 3 - (num4 + num1) * 6 + sizeE;
            if (p.X >= index3.X - (num4 + num1) * sizeE / 2 && p.X <= pointX && p.Y >= index3.Y - (num3 + num2) * sizeE / 2 - (num4 + num1) * sizeE && p.Y <= pointY)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Scales a copy of rect2 on each call, so scale does not compound across repaints.
        /// </summary>
        public override void draw(System.Drawing.Graphics g, System.Drawing.Pen mypen, float scale)
        {
            RectangleF rect2 = this.rect2;
            rect2.Width = rect2.Width * scale;
            rect2.Height = rect2.Height * scale;
            int num4 = 0;
            int num1 = 0;
            int num2 = 0;
            int num3 = 0;
            if (direction % 4 == 0)
            {
                num3 = 1;
                num1 = 0; num4 = 0; num2 = 0;
            }
            else if (direction % 4 == 1)
            {
                num3 = 0;
                num1 = 0; num4 = 1; num2 = 0;
            }
            else if (direction % 4 == 2)
            {
                num3 = 0;
                num1 = 0; num4 = 0; num2 = 1;
            }
            else
            {
                num3 = 0;
                num4 = 0; num1 = 1; num2 = 0;
            }
            // Horizontal: index (110, 72.5) is the middle of the right edge and point2 (60, 72.5)
            // the middle of the left edge. Vertical: index (85, 60) is the top middle and point2
            // (85, 85) the bottom middle. Each lead runs from one of these to a terminal.
            PointF index = new PointF(rect2.X + (num3 + num2) * rect2.Width + (num4 + num1) * rect2.Width / 2, rect2.Y + (num3 + num2) * rect2.Height / 2);
            PointF index2 = new PointF(rect2.X - (num3 + num2) * rect2.Width + (num4 + num1) * rect2.Width / 2, rect2.Y + (num3 + num2) * rect2.Height / 2+2* (num4 + num1) * rect2.Height);
            float sizeE = rect.Width / 8;
            PointF index3 = new PointF(rect2.X + (num3 + num2) * 2 * rect2.Width  + (num4 + num1) * rect2.Width / 2, rect2.Y + (num3 + num2) * rect2.Height / 2 - (num4 + num1) * rect2.Height);
            PointF point2 = new PointF(rect2.X + (num4 + num1) * rect2.Width / 2, rect2.Y + (num3 + num2) * rect2.Height / 2 + (num4 + num1) * rect2.Height);
            // point3 and point4 are drawn only in the edgesRemoved branch. For direction 0 with
            // the default rect2 and sizeE 6.25, point4 is (66.25, 72.5), the right edge of the
            // third circle, and point3 is (110, 47.5), half a height above index, so the line
            // rises from the circle.
            PointF point3 = new PointF(rect2.X + num3 * rect2.Width + 3 * num1 * rect2.Width/2 - num4*rect2.Width/2, rect2.Y - num3 * rect2.Height/2 + 3 * num2 * rect2.Height/2 + num1 * rect2.Height);
            PointF point4 = new PointF(rect2.X + (num4 + num1) * rect2.Width / 2 + num3 * sizeE - num2 * sizeE+num2*rect2.Width, rect2.Y + (num3 + num2) * rect2.Height / 2 +  num4 * rect2.Height - num4 * sizeE + num1 * sizeE);

            // Unlike Break, dian1 takes index3 and dian2 takes index2.
            dian1.pos = index3;
            dian2.pos = index2;
            if (!edgesRemoved)
            {
                g.DrawLine(mypen, index, index3);
                g.DrawLine(mypen, point2, index2);
                // In the horizontal layout the top offset is a fixed 3 rather than sizeE/2, so by
                // default this circle spans index2.Y-3 to index2.Y+3.25.
                g.DrawEllipse(mypen, index2.X - (num3 + num2) * sizeE - (num4 + num1) * sizeE / 2, index2.Y - (num3 + num2)*3 , sizeE, sizeE);
                g.DrawEllipse(mypen, index3.X - (num4 + num1) * sizeE / 2, index3.Y - (num3 + num2)*sizeE/2 - (num4 + num1) * sizeE, sizeE, sizeE);
                // The third circle, of side sizeE, sits at the inner end of a lead: from point2
                // into the body for direction 0, against the right edge for 2, and just above
                // point2 for 1. For 3 it sits at the top edge Y, because num1 subtracts a full
                // height.
                g.DrawEllipse(mypen, point2.X - num4 * sizeE / 2 - num2*sizeE - num1*sizeE/2 + num2*rect2.Width, point2.Y - num3 * sizeE / 2 - num4 * sizeE - num2 * sizeE / 2 - num1 * rect2.Height, sizeE, sizeE);

                // This straight line between the inner ends is drawn only when edgesRemoved is
                // false.
                g.DrawLine(mypen, point2, index);
            }
            else
            {
                g.DrawLine(mypen, index, index3);
                g.DrawLine(mypen, point2, index2);
                g.DrawEllipse(mypen, index2.X - (num3 + num2) * sizeE - (num4 + num1) * sizeE / 2, index2.Y - (num3 + num2)*3, sizeE, sizeE);
                g.DrawEllipse(mypen, index3.X - (num4 + num1) * sizeE / 2, index3.Y - (num3 + num2) * sizeE / 2 - (num4 + num1) * sizeE, sizeE, sizeE);
                g.DrawEllipse(mypen, point2.X - num4 * sizeE/2 - num2 * sizeE  -num1*  sizeE / 2 + num2 * rect2.Width, point2.Y - num3 * sizeE / 2 - num4 * sizeE - num2 * sizeE / 2 - num1 * rect2.Height, sizeE, sizeE);
                // This replaces the straight line with the slanted point4-to-point3 line. In every
                // direction point4 lies on the third circle's edge: its right side for 0, left for
                // 2, top for 1 and bottom for 3.
                g.DrawLine(mypen, point4, point3);
            }
        }
    }
}
