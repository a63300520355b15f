/*
 * Draws and hit-tests a two-coil part whose geometry comes from rect5 and a direction taken modulo
 * 4. Each method turns the direction into four 0/1 flags, with exactly one set, and multiplies
 * rect5's width and height by them, so one set of formulas serves all four orientations. draw
 * computes the two lead ends and stores them as the positions of dian1 and dian2. ispickpoint and
 * ispickpoint2 recompute those same ends on their own, and ispick tests a box around the coils.
 * Resize changes rect5 itself, while draw only scales a local copy.
 */
using System;
using System.Linq;
using System.Drawing;

namespace 试验版
{
    /// <summary>
    /// Two-coil part drawn from rect5, with terminals at Point3 and Point6.
    /// </summary>
    class erby : element
    {
        public erby(Graphics gra)
            : base(gra)
        {
            // Base dian1 and dian2 are replaced here with fresh objects for this part.
            sbname = "er";
            dian1 = new dian(this, gra);
            dian2 = new dian(this, gra);
            // Sets Point to the origin (0,0).
            Point = new Point();
        }
        /// <summary>
        /// Scales rect5 about its corner.
        /// </summary>
        public override void Resize(float scale)
        {
            // The hit tests read rect5 directly, so only this stored scaling moves their boxes;
            // they never see the scale passed to draw.
            rect5.Width *= scale;
            rect5.Height *= scale;
        }
        public override bool ispickpoint(System.Drawing.Point p)
        {
            int num4 = 0;
            int num1 = 0;
            int num2 = 0;
            int num3 = 0;

            // sizeE uses rect.Width, while draw uses rect.Height; these match only while rect
            // stays square as in the default 50x50.
            float sizeE = rect.Width / 8;
            // Direction 0 sets num3, 1 sets num4, 2 sets num2 and 3 sets num1. A negative
            // direction gives a negative remainder, matches none of the first three tests and
            // falls to the last branch.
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
            // Must equal Point3 in draw, the dian1 terminal.
            PointF Point1 = new PointF(rect5.X -num3*2*rect5.Width + (num4 + num1) * rect5.Width / 2 + num2 * 4 * rect5.Width, rect5.Y + (num3 + num2) * rect5.Height / 2 + num4 * 4 * rect5.Height - num1 * 2 * rect5.Height);
            // At direction 0 the box spans x from Point1.X - sizeE to Point1.X and y sizeE/2
            // either side of Point1.Y. This matches the terminal circle that draw places left of
            // the lead end; with sizeE 6 and Point1 at (30,115) it is x 24..30, y 112..118.
            float pointX = Point1.X - num3 * sizeE-(num4 + num1) * sizeE / 2 + sizeE;
            float pointY = Point1.Y - (num3 + num2) * sizeE / 2 - num1 * sizeE  + sizeE;
            if (p.X >= Point1.X - num3 * sizeE- (num4 + num1) * sizeE / 2  && p.X <= pointX && p.Y >= Point1.Y - (num3 + num2) * sizeE / 2 - num1 * sizeE && p.Y <= pointY)
            {
                return true;
            }
            else
            {
                return false;
            }    
        }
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
            // Must equal Point6 in draw, the dian2 terminal.
            PointF Point1 = new PointF(rect5.X + num3 * 3 * rect5.Width + (num4 + num1) * rect5.Width / 2 - num2 * rect5.Width, rect5.Y + (num3 + num2) * rect5.Height / 2 + num1*3*rect5.Height- num4*rect5.Height);
            // At direction 1, Point1 is half a width right of rect5.X and one height above
            // rect5.Y. The box spans sizeE/2 either side in x and y from Point1.Y - sizeE to
            // Point1.Y, covering the circle drawn above the upper lead.
            float pointX = Point1.X - (num4 + num1) * sizeE / 2 - num2 * sizeE + sizeE;
            float pointY = Point1.Y - (num3 + num2) * sizeE / 2 - num4 * sizeE + sizeE;
            if (p.X >= Point1.X-(num4 + num1) * sizeE / 2 - num2 * sizeE && p.X <= pointX && p.Y >= Point1.Y - (num3 + num2) * sizeE / 2 - num4 * sizeE && p.Y <= pointY)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public override bool ispick(Point p)
        {
            int num4 = 0;
            int num1 = 0;
            int num2 = 0;
            int num3 = 0;
            if (direction % 4 == 0)
            {
                num3 = 1;
                num1= 0;num4 = 0;num2 = 0;
            }
            else if (direction % 4== 1)
            {
                num3 = 0;
                num1 = 0;num4 = 1;num2 = 0;
            }
            else if (direction % 4 == 2)
            {
                num3 = 0;
                num1 = 0; num4 = 0; num2 = 1;
            }
            else
            {
                num3 = 0;
                num4 = 0;num1 = 1;num2 = 0;
            }
            // The box extends by direction-dependent multiples of rect5 to cover both coils and
            // leads. Direction 0 with defaults: x 55..130, y 90..140.
            float a = rect5.X +2*num3 * rect5.Width +(num4 + num1) * rect5.Width + 3*num2*rect5.Width;
            float b = rect5.Y + (num3 + num2) * rect5.Height + num4*3*rect5.Height + 2*num1*rect5.Height;
            // At direction 1 the box is x rect5.X..rect5.X+W and y rect5.Y..rect5.Y+3H, which
            // covers the two stacked coils; the leads beyond them, out to Point3 and Point6, lie
            // outside it.
            if (p.X >= rect5.X - num3 * rect5.Width && p.X <= a && p.Y >= rect5.Y - num1 * rect5.Height && p.Y <= b)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Scales a copy of rect5 on each call, so scale does not compound across repaints.
        /// </summary>
        public override void draw(System.Drawing.Graphics g, System.Drawing.Pen mypen, float scale)
        {
            RectangleF rect5 = this.rect5;
            rect5.Width = rect5.Width * scale; 
            rect5.Height = rect5.Height * scale;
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
            // sizeE comes from the unscaled rect, so the terminal circles keep their size when
            // scale changes, while the coils and leads grow.
            float sizeE = rect.Height / 8;


            // With rect5 at (80,90), size 25x50 and direction 0, Point3 is (30,115), Point4
            // (55,115), Point5 (130,115) and Point6 (155,115). The leads therefore run one width
            // outward from each side of the coils.
            PointF Point3 = new PointF(rect5.X - num3 * 2 * rect5.Width + (num4 + num1) * rect5.Width / 2 + num2 * 4 * rect5.Width, rect5.Y + (num3 + num2) * rect5.Height / 2 + num4 * 4 * rect5.Height - num1 * 2 * rect5.Height);

            PointF Point4 = new PointF(rect5.X - num3 * rect5.Width + (num4 + num1) * rect5.Width / 2 + num2 * 3 * rect5.Width, rect5.Y + (num3 + num2) * rect5.Height / 2 + num4 * 3 * rect5.Height - num1 * rect5.Height);

            PointF Point5 = new PointF(rect5.X + num3*2*rect5.Width + (num4 + num1) * rect5.Width / 2 , rect5.Y + (num3 + num2) * rect5.Height / 2 + num1 * 2 * rect5.Height);

            PointF Point6 = new PointF(rect5.X + num3 * 3 * rect5.Width + (num4 + num1) * rect5.Width / 2 - num2 * rect5.Width, rect5.Y + (num3 + num2) * rect5.Height / 2 + num1 * 3 * rect5.Height - num4 * rect5.Height);

            // The terminal positions are set only here, so dian1 and dian2 hold the last drawn
            // geometry, including the draw scale, until the next repaint.
            dian1.pos = Point3;
            dian2.pos = Point6;

            // Width and height swap factors between horizontal and vertical directions so the
            // coils turn with the part.
            g.DrawEllipse(mypen, rect5.X - num3 * rect5.Width + num2 * rect5.Width, rect5.Y + num4 * rect5.Height - num1 * rect5.Height, (2*num3 + 2*num2+num1+num4) * rect5.Width, (num3 + num2 + 2*num1 + 2*num4) * rect5.Height);

            // For the example rect5 at direction 0, this coil covers x 80..130 and the first one x
            // 55..105, so they overlap by one width. In the vertical directions they overlap by
            // one height instead.
            g.DrawEllipse(mypen, rect5.X, rect5.Y, (2 * num3 + 2 * num2 + num1 + num4) * rect5.Width, (num3 + num2 + 2 * num1 + 2 * num4) * rect5.Height);

            g.DrawLine(mypen, Point3,Point4);

            g.DrawLine(mypen, Point5, Point6);

            // Each terminal circle sits outward past its lead end. At direction 0 the dian1 circle
            // lies left of Point3 and the dian2 circle on the next line lies right of Point6, each
            // reaching sizeE/2 above and below.
            g.DrawEllipse(mypen, Point3.X - num3 * sizeE - (num4 + num1) * sizeE / 2, Point3.Y - (num3 + num2) * sizeE / 2 - num1 * sizeE, sizeE, sizeE);

            g.DrawEllipse(mypen, Point6.X - (num4 + num1) * sizeE / 2 - num2 * sizeE, Point6.Y - (num3 + num2) * sizeE / 2 - num4 * sizeE, sizeE, sizeE);
            
        }
    }
}
