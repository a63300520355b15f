/*
 * Break draws a rectangular part with a lead out of each side and a small terminal circle at the
 * end of each lead. It places dian1 and dian2 on those lead ends. direction % 4 turns the layout
 * into one of four orientations. Hit tests read the unscaled rect2 for the body and for the
 * terminal positions that draw computes, while the circle size comes from the base rect width
 * rather than from rect2. draw writes dian1.pos and dian2.pos on each call at the scaled terminal
 * positions, and edgesRemoved only decides whether the line across the body is drawn.
 */
using System;
using System.Linq;
using System.Drawing;

namespace 试验版
{
    class Break : element
    {
        public Break(Graphics gra):base(gra)
        {
            // These are the same rect2 values the base constructor sets; Break's body, leads and
            // terminals are all measured from this rectangle.
            rect2 = new RectangleF(60, 60, 50, 25);
            Point = new Point();
            // Type tag for this part; dbreak uses "bbr" and the base element "el".
            sbname = "br";
        }
        public override bool ispick(Point p)
        {
            // All four edges are inclusive: with the default rect2 (60,60,50,25), any point from
            // (60,60) to (110,85) hits, corners included.
            float a = rect2.X + rect2.Width;
            float b = rect2.Y + rect2.Height;
            if (p.X >= rect2.X && p.X <= a && p.Y >= rect2.Y && p.Y <= b)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Scales rect2 in place and leaves X and Y alone, so the part grows right and down from
        /// its top-left corner.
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
            // Terminal size is an eighth of the base rect width, not of rect2, so Resize, which
            // changes only rect2 here, leaves it at the default 6.25.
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
            // index2 is the dian1 terminal as draw computes it, but taken from the unscaled rect2;
            // with the default rect2 and direction 0 it is (10, 72.5), one body width left of the
            // left edge.
            PointF index2 = new PointF(rect2.X - num3 * rect2.Width + num2*2*rect2.Width + (num4 + num1) * rect2.Width / 2, rect2.Y + (num3 + num2) * rect2.Height / 2 + 2 * num4 * rect2.Height - num1 * rect2.Height);
            
            float pointX = index2.X - num3 * sizeE - (num4 + num1) * sizeE / 2 + sizeE;
            float pointY = index2.Y - (num3 + num2) * sizeE / 2 - num1 * sizeE + sizeE;
            // The box is the square draw uses for the index2 circle, sizeE on each side; for the
            // example above a hit needs X from 3.75 to 10 and Y from 69.375 to 75.625.
            if (p.X >= index2.X - num3 * sizeE - (num4 + num1) * sizeE / 2 && p.X <= pointX && p.Y >= index2.Y - (num3 + num2) * sizeE / 2 - num1 * sizeE && p.Y <= pointY)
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
            // ispickpoint2 tests the index3 terminal, with the formula and circle offsets that draw
            // uses for index3 in every direction.
            PointF index3 = new PointF(rect2.X + num3 * 2 * rect2.Width - num2 * rect2.Width + (num4 + num1) * rect2.Width / 2, rect2.Y + (num3 + num2) * rect2.Height / 2 - num4 * rect2.Height + 2 * num1 * rect2.Height);
            // The far edges use fixed offsets of 3 and 6 where the near edges use sizeE/2 and
            // sizeE; with the default rect2 and direction 0, index3 is (160, 72.5) and the box
            // spans X 160 to 166.25 and Y 69.375 to 75.75.
            float pointX = index3.X - (num4 + num1) * 3 - num2 * sizeE + sizeE;
            float pointY = index3.Y - (num3 + num2) * 3 - num4 * 6 + sizeE;
            if (p.X >= index3.X - (num4 + num1) * sizeE / 2 - num2 * sizeE && p.X <= pointX && p.Y >= index3.Y - (num3 + num2) * sizeE / 2 - num4 * sizeE && p.Y <= pointY)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// draw multiplies a copy of rect2 by scale, so the stored rect2 keeps its size and a scale
        /// other than 1 does not compound on each repaint.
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
                num1 = 0;num4 = 0;num2 = 0;
            }
            else if (direction % 4 == 1)
            {
                num3= 0;
                num1 = 0; num4 = 1; num2 = 0;
            }
            else if (direction % 4 == 2)
            {
                num3 = 0;
                num1 = 0;num4 = 0;num2 = 1;
            }
            else
            {
                num3 = 0;
                num4 = 0;num1 = 1;num2 = 0;
            }
            // With the default rect2 and direction 0: index (110, 72.5) is the middle of the right
            // edge, point2 (60, 72.5) the middle of the left edge, and the leads run out to index2
            // (10, 72.5) and index3 (160, 72.5). Direction 2 swaps which side index2 and index3
            // are on, and directions 1 and 3 put the leads above and below the horizontal centre.
            PointF index = new PointF(rect2.X + num3 * rect2.Width + (num4 + num1) * rect2.Width / 2, rect2.Y + (num3 + num2) * rect2.Height / 2 + num1 * rect2.Height);
            PointF index2 = new PointF(rect2.X - num3 * rect2.Width + num2*2*rect2.Width + (num4 + num1) * rect2.Width / 2, rect2.Y + (num3 + num2) * rect2.Height / 2 + 2 * num4 * rect2.Height - num1 * rect2.Height);
            float sizeE = rect.Width / 8;
            PointF index3 = new PointF(rect2.X + num3 * 2 * rect2.Width - num2 * rect2.Width + (num4 + num1) * rect2.Width / 2, rect2.Y + (num3 + num2) * rect2.Height / 2 - num4 * rect2.Height + 2 * num1 * rect2.Height);
            PointF point2 = new PointF(rect2.X + (num4 + num1) * rect2.Width / 2 + num2 * rect2.Width, rect2.Y + (num3 + num2) * rect2.Height / 2 + num4 * rect2.Height);
            // dian1 follows index2 and dian2 follows index3, so connection points move with the
            // direction and scale of the drawn terminals.
            dian1.pos = index2;
            dian2.pos = index3;
            // Both branches draw the rectangle, both leads and both terminal circles; only this
            // branch adds the point2-to-index line across the body.
            if (!edgesRemoved)
            {
                g.DrawRectangle(mypen, rect2.X, rect2.Y, rect2.Width, rect2.Height); 
                g.DrawLine(mypen, point2 , index2);
                g.DrawLine(mypen, index, index3);
                g.DrawLine(mypen, point2, index);
                // The offsets put the circle beyond the lead end: left of index2 for direction 0,
                // right for 2, below for 1 and above for 3.
                g.DrawEllipse(mypen, index2.X - num3 * sizeE - (num4 + num1) * sizeE / 2, index2.Y - (num3 + num2) * sizeE / 2 - num1 * sizeE, sizeE, sizeE);
                // num1/2 is integer division and evaluates to 0, so this offset is -sizeE for
                // direction 1 (circle above index3) and 0 for direction 3 (circle below it).
                g.DrawEllipse(mypen, index3.X - (num4 + num1) * sizeE / 2 - num2 * sizeE, index3.Y - (num3 + num2) * sizeE / 2 - (num4 - num1/2) * sizeE, sizeE, sizeE);
            }
            else
            {
                g.DrawRectangle(mypen, rect2.X, rect2.Y, rect2.Width, rect2.Height);
                g.DrawLine(mypen, point2, index2);
                g.DrawLine(mypen, index, index3);
                g.DrawEllipse(mypen, index2.X - num3 * sizeE - (num4 + num1) * sizeE / 2, index2.Y - (num3 + num2) * sizeE / 2 - num1 * sizeE, sizeE, sizeE);
                g.DrawEllipse(mypen, index3.X - (num4 + num1) * sizeE / 2 - num2 * sizeE, index3.Y - (num3 + num2) * sizeE / 2 - (num4 - num1/2) * sizeE, sizeE, sizeE);
            }
        }
    }
}
