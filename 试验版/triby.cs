/*
 * Draws an element named "tri" as three overlapping ellipses with three leads, each lead ending in
 * a small terminal circle, turned to one of four orientations by direction. Every method turns
 * direction into four 0-or-1 flags with exactly one set, and builds all its coordinates from rect5
 * using them. draw computes the lead ends from a scaled copy of rect5 and writes the outer ends
 * into dian1, dian2 and dian3. ispick tests the ellipses' bounding box. The three ispickpoint
 * methods repeat draw's outer-end formulas on the unscaled rect5 to test each terminal.
 */
using System;
using System.Drawing;

namespace 试验版
{
    internal class triby : element
    {
        public triby(Graphics gra) : base(gra)
        {
            this.sbname = "tri";
            this.dian1 = new dian(this, gra);
            this.dian2 = new dian(this, gra);
            this.dian3 = new dian(this, gra);
            this.Point = new Point(); ;
        }

        /// <summary>
        /// Accepts p, bounds included, inside the bounding box of the three ellipses that draw
        /// makes at scale 1; the leads and terminals fall outside it. With rect5 at (100, 100, 10,
        /// 10) and direction 0, x runs from 90 to 120 and y from 95 to 110.
        /// </summary>
        public override bool ispick(Point p)
        {
            { int i, j, m, n; m = 0; i = 0; j = 0; n = 0; if ((direction % 4) == 0) { n = 1; i = 0; m = 0; j = 0; } else if ((direction % 4) == 1) { n = 0; i = 0; m = 1; j = 0; } else if ((direction % 4) == 2) { n = 0; i = 0; m = 0; j = 1; } else { n = 0; i = 1; m = 0; j = 0; } float wi = rect5.X + n * 2 * rect5.Width + m * rect5.Width + 3 * j * rect5.Width + 3 * i * rect5.Width / 2, hi = rect5.Y + n * (rect5.Height) + 3 * m * rect5.Height + 3 * j * rect5.Height / 2 + 2 * i * rect5.Height; if (p.X >= rect5.X - n * (rect5.Width) - m * (rect5.Width) / 2 && p.X <= wi && p.Y >= rect5.Y - n * (rect5.Height) / 2 - i * (rect5.Height) && p.Y <= hi) { return true; } else { return false; } };
        }
        /// <summary>
        /// Unlike draw's scale argument, this changes the stored rect5, so later hit tests and
        /// draws use the new size. Repeated calls multiply: 2 then 0.5 restores the size. rect,
        /// which sets the terminal size, is left unchanged.
        /// </summary>
        public override void Resize(float scale)
        {
            rect5.Width = rect5.Width * scale;
            rect5.Height = rect5.Height * scale;
        }
        /// <summary>
        /// Tests the square around the terminal circle at point1, with side rect.Width / 8.
        /// Example: rect5 at (100, 100, 10, 10), direction 0 and rect width 16 give point1 (80,
        /// 105) and sizeE 2, so x 78 to 80 and y 104 to 106 hit.
        /// </summary>
        public override bool ispickpoint(Point p)
        {
            { int i, j, m, n; m = 0; i = 0; j = 0; n = 0; float sizeE = rect.Width / 8f; if ((direction % 4) == 0) { n = 1; i = 0; m = 0; j = 0; } else if ((direction % 4) == 1) { n = 0; i = 0; m = 1; j = 0; } else if ((direction % 4) == 2) { n = 0; i = 0; m = 0; j = 1; } else { n = 0; i = 1; m = 0; j = 0; } PointF point1 = new PointF(this.rect5.X - n * 2 * this.rect5.Width + (m + i) * this.rect5.Width / 2 + j * 4 * this.rect5.Width, this.rect5.Y + (n + j) * this.rect5.Height / 2 + m * 4 * this.rect5.Height - i * 2 * this.rect5.Height); float wi = point1.X - n * sizeE - (m + i) * sizeE / 2 + sizeE, hi = point1.Y - (n + j) * sizeE / 2 - i * sizeE + sizeE; if (p.X >= point1.X - n * (sizeE) - (m + i) * (sizeE) / 2 && p.X <= wi && p.Y >= point1.Y - (n + j) * (sizeE) / 2 - i * (sizeE) && p.Y <= hi) { return true; } else { return false; } }
        }

        /// <summary>
        /// Tests the point stored in dian2, which draw takes from its local point3.
        /// </summary>
        public override bool ispickpoint2(Point p)
        {
            { int i, j, m, n; m = 0; i = 0; j = 0; n = 0; float sizeE = rect.Width / 8f; if ((direction % 4) == 0) { n = 1; i = 0; m = 0; j = 0; } else if ((direction % 4) == 1) { n = 0; i = 0; m = 1; j = 0; } else if ((direction % 4) == 2) { n = 0; i = 0; m = 0; j = 1; } else { n = 0; i = 1; m = 0; j = 0; } PointF point3 = new PointF(this.rect5.X + n * 3 * this.rect5.Width + (m + i) * this.rect5.Width / 2 - j * this.rect5.Width, this.rect5.Y + (n + j) * this.rect5.Height / 2 + i * 3 * this.rect5.Height - m * this.rect5.Height); float wi = point3.X - (m + i) * sizeE / 2 - j * sizeE + sizeE, hi = point3.Y - (n + j) * sizeE / 2 - m * sizeE + sizeE; if (p.X >= point3.X - (m + i) * (sizeE) / 2 - j * sizeE && p.X <= wi && p.Y >= point3.Y - (n + j) * (sizeE) / 2 - m * sizeE && p.Y <= hi) { return true; } else { return false; } }

        }
        /// <summary>
        /// Tests the point stored in dian3, which uses the same formula as draw's point6.
        /// </summary>
        public override bool ispickpoint3(Point p)
        {
            { int i, j, m, n; m = 0; i = 0; j = 0; n = 0; float sizeE = rect.Width / 8f; if ((direction % 4) == 0) { n = 1; i = 0; m = 0; j = 0; } else if ((direction % 4) == 1) { n = 0; i = 0; m = 1; j = 0; } else if ((direction % 4) == 2) { n = 0; i = 0; m = 0; j = 1; } else { n = 0; i = 1; m = 0; j = 0; } PointF point6 = new PointF(this.rect5.X + n * this.rect5.Width / 2 - m * this.rect5.Width + j * 3 * this.rect5.Width / 2 + 2 * i * this.rect5.Width, this.rect5.Y - n * this.rect5.Height + 3 * m * this.rect5.Height / 2 + 2 * j * this.rect5.Height + i * this.rect5.Height / 2); float wi = point6.X - (n + j) * sizeE / 2 - m * sizeE + sizeE, hi = point6.Y - n * sizeE - m * sizeE / 2 - i * sizeE / 2 + sizeE; if (p.X >= point6.X - (n + j) * (sizeE) / 2 - m * sizeE && p.X <= wi && p.Y >= point6.Y - n * (sizeE) - m * (sizeE) / 2 - i * (sizeE) / 2 && p.Y <= hi) { return true; } else { return false; } }
        }
        public override void draw(Graphics g, Pen mypen, float scale)
        {
            // A copy of rect5 is scaled, so no call builds on the last one; the stored rect5, which
            // the hit tests see, keeps its size. A scale of 1 draws it unchanged.
            RectangleF rect5 = this.rect5;
            rect5.Width = rect5.Width*scale;
            rect5.Height = rect5.Height * scale;
            int i, j, m, n;
            m = 0; i = 0; j = 0; n = 0;
            // Exactly one flag is 1: n for 0, m for 1, j for 2, i otherwise. A negative direction
            // gives a negative remainder in C# and so always lands in the last branch, setting i.
            if ((direction % 4) == 0) { n = 1; i = 0; m = 0; j = 0; }
            else if ((direction % 4) == 1) { n = 0; i = 0; m = 1; j = 0; }
            else if ((direction % 4) == 2) { n = 0; i = 0; m = 0; j = 1; }
            else { n = 0; i = 1; m = 0; j = 0; }
            // The terminal size comes from rect and not from the scaled rect5, so the scale
            // argument does not change the terminal circles.
            float sizeE = this.rect.Height / 8f;
            // The pairs point1/point4, point2/point3 and point5/point6 are the ends of the three
            // leader lines; point1, point3 and point6 are the outer ends, where the terminals sit.
            PointF point1 = new PointF(rect5.X - n * 2 * rect5.Width + (m + i) * rect5.Width / 2 + j * 4 * rect5.Width, rect5.Y + (n + j) * rect5.Height / 2 + m * 4 * rect5.Height - i * 2 * rect5.Height);
            // With rect5 at (100, 100, 10, 10) and direction 0, point1 to point4 runs from (80,
            // 105) to (90, 105), point2 to point3 from (120, 105) to (130, 105), and point5 to
            // point6 from (105, 95) up to (105, 90). Each inner end touches the ellipses' bounding
            // box.
            PointF point4 = new PointF(rect5.X - n * 1 * rect5.Width + (m + i) * rect5.Width / 2 + j * 3 * rect5.Width, rect5.Y + (n + j) * rect5.Height / 2 + m * 3 * rect5.Height - i * 1 * rect5.Height);
            PointF point2 = new PointF(rect5.X + n * 2 * rect5.Width + (m + i) * rect5.Width / 2, rect5.Y + (n + j) * rect5.Height / 2 + i * 2 * rect5.Height);
            PointF point3 = new PointF(rect5.X + n * 3 * rect5.Width + (m + i) * rect5.Width / 2 - j * rect5.Width, rect5.Y + (n + j) * rect5.Height / 2 + i * 3 * rect5.Height - m * rect5.Height);
            PointF point5 = new PointF(rect5.X + n * rect5.Width / 2 - m * rect5.Width / 2 + (j + i) * 3 * rect5.Width / 2, rect5.Y - n * rect5.Height / 2 + (3 * m + 3 * j) * rect5.Height / 2 + i * rect5.Height / 2);
            PointF point6 = new PointF(rect5.X + n * rect5.Width / 2 - m * rect5.Width + j * 3 * rect5.Width / 2 + 2 * i * rect5.Width, rect5.Y - n * rect5.Height + 3 * m * rect5.Height / 2 + 2 * j * rect5.Height + i * rect5.Height / 2);
            // The connection order is point1, point3, point6, and ispickpoint, ispickpoint2 and
            // ispickpoint3 test them in that order.
            this.dian1.pos = point1;
            this.dian2.pos = point3;
            this.dian3.pos = point6;
            // Width sets the ellipse width and Height sets its height, so the coils turn with the
            // leads: with rect5 at 10 by 10, directions 0 and 2 give 20 by 10, and 1 and 3 give
            // 10 by 20.
            g.DrawEllipse(mypen, rect5.X - n * rect5.Width + j * rect5.Width, rect5.Y + m * rect5.Height - i * rect5.Height, (2 * n + 2 * j + m + i) * rect5.Width, (n + j + 2 * m + 2 * i) * rect5.Height);
            // This ellipse sits at rect5's own corner. The one before it is moved a full width or
            // height along the lead axis, with the sign set by direction.
            g.DrawEllipse(mypen, rect5.X , rect5.Y , (2 * n + 2 * j + m + i) * rect5.Width, (n + j + 2 * m + 2 * i) * rect5.Height);
            // This third ellipse is moved half a width and half a height from rect5's corner,
            // which shifts it across the axis of the other two.
            g.DrawEllipse(mypen, rect5.X - (n + m)  * rect5.Width/2 +j * rect5.Width / 2 + i * rect5.Width / 2, rect5.Y - n * rect5.Height/2 + j * rect5.Height / 2 + m * rect5.Height / 2 - i * rect5.Height / 2, (2 * n + 2 * j + m + i) * rect5.Width, (n + j + 2 * m + 2 * i) * rect5.Height);
            g.DrawLine(mypen, point1, point4);
            g.DrawLine(mypen, point2, point3);
            g.DrawLine(mypen, point5, point6);
            // Each terminal circle lies just beyond its lead's outer end and is centred across the
            // lead, with the same offsets that ispickpoint, ispickpoint2 and ispickpoint3 use as
            // their hit squares.
            g.DrawEllipse(mypen, point1.X - n * sizeE - (m + i) * sizeE / 2, point1.Y - (n + j) * sizeE / 2 - i * sizeE, sizeE, sizeE);
            g.DrawEllipse(mypen, point3.X - (m + i) * sizeE / 2 - j * sizeE, point3.Y - (n + j) * sizeE / 2 - m * sizeE, sizeE, sizeE);
            g.DrawEllipse(mypen, point6.X - (n + j) * sizeE / 2 - m * sizeE, point6.Y - n * sizeE - m * sizeE / 2 - i * sizeE / 2, sizeE, sizeE);
        }
    }
}
