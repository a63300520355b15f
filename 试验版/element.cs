/*
 * element is the serializable base part: it holds the geometry rectangles, three dian connection
 * points, state flags and a direction, and supplies virtual hit testing, resizing and drawing that
 * subclasses override. Its own draw renders a circle with a one-period sine wave inside and one
 * lead ending in a terminal circle, and writes the lead end into dian1.pos. Every shape is derived
 * from direction % 4 through four 0-or-1 flags that switch offsets on or off inside a single
 * formula, instead of separate rotated code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace 试验版
{
    [Serializable]
    public class element
    {
        /// <summary>
        /// rect is the base body box; its width also sets the terminal circle size sizeE (Width/8)
        /// in Break and dbreak as well.
        /// </summary>
        public RectangleF rect;
        /// <summary>
        /// rect2 is the body box that Break and dbreak draw and hit-test.
        /// </summary>
        public RectangleF rect2;
        public RectangleF rect5;
        public string sbname;
        public Point Point;
        /// <summary>
        /// Each dian is created bound to this element; draw overwrites the pos of each one it
        /// places.
        /// </summary>
        public dian dian1;
        public dian dian2;
        public dian dian3;
        public bool fh;
        public bool isPowered;
        /// <summary>
        /// edgesRemoved selects the alternate drawing branch in Break and dbreak.
        /// </summary>
        public bool edgesRemoved;
        public List<dian> removedEdges;
        public List<dian> removedEdges2;
        /// <summary>
        /// Quarter-turn index; only direction % 4 is read. In C# a negative direction gives a
        /// negative remainder, so -1, -2 or -3 falls to the last branch (num1), while -4 acts as 0.
        /// </summary>
        public int direction = 0; 
        public element(Graphics gra)
        {
            rect2 = new RectangleF(60, 60, 50, 25);
            rect = new RectangleF(50, 50, 50, 50);
            rect5 = new RectangleF(80, 90, 25, 50);
            Point = new Point();
            dian1 = new dian(this, gra);
            dian2 = new dian(this, gra);
            dian3 = new dian(this, gra);
            sbname = "el";
            isPowered = false;
            edgesRemoved = false;
            removedEdges = new List<dian>(); 
            removedEdges2 = new List<dian>();
        }
        public virtual bool ispick(Point p)
        {
            float a = rect.X + rect.Width;
            float b = rect.Y + rect.Height;
            if (p.X >= rect.X && p.X <= a && p.Y >= rect.Y && p.Y <= b)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Tests the square around dian1's terminal circle, using draw's Point3 and circle offsets
        /// but the unscaled rect, so it lines up with the drawing at scale 1. With the default rect
        /// (50,50,50,50) and direction 0, Point3 is (150, 75) and a hit needs X 150 to 156.25 and Y
        /// 71.875 to 78.125.
        /// </summary>
        public virtual bool ispickpoint(System.Drawing.Point p)
        {
            int num4 = 0;
            int num1 = 0;
            int num2 = 0;
            int num3 = 0;

            float sizeE = rect.Width / 8;
            // Exactly one flag is set: remainder 0 sets num3 (lead to the right), 1 sets num4
            // (up), 2 sets num2 (left), and any other remainder sets num1 (down).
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
            float pointX = rect.X + num3 * 2 * rect.Width + num4 * rect.Width / 2-num2*rect.Width+ num1 * rect.Width / 2 - num4 * sizeE / 2 - num2 * sizeE - num1*sizeE/2 + sizeE;
            float pointY = rect.Y + num3 * rect.Height / 2 - num4 * rect.Height + num2 * rect.Height / 2 + 2 * num1 * rect.Height - num3 * sizeE / 2 - num4 * sizeE - num2 * sizeE / 2 + sizeE;
            if (p.X >= rect.X + num3 * 2 * rect.Width + num4 * rect.Width / 2 - num2 * rect.Width + num1 * rect.Width / 2 - num4 * sizeE / 2 - num2 * sizeE-num1* sizeE / 2 && p.X <= pointX && p.Y>=rect.Y + num3 * rect.Height / 2 - num4 * rect.Height + num2 * rect.Height / 2 + 2 * num1 * rect.Height - num3 * sizeE / 2 - num4 * sizeE - num2 * sizeE/2 && p.Y <= pointY)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// The base part has only one terminal, so its second and third terminal tests never hit.
        /// </summary>
        public virtual bool ispickpoint2(System.Drawing.Point p)
        {
            return false;
        }
        public virtual bool ispickpoint3(System.Drawing.Point p)
        {
            return false;
        }
        /// <summary>
        /// Scales rect only, about its top-left corner.
        /// </summary>
        public virtual void Resize(float scale)
        {
            rect.Width *= scale;
            rect.Height *= scale;
        }
        public virtual void  draw(System.Drawing.Graphics g, System.Drawing.Pen mypen, float scale)
        { 
            // Scales a copy of rect on each draw, so scale does not compound across repaints.
            RectangleF rect = this.rect;
            rect.Width = rect.Width * scale;
            rect.Height = rect.Height * scale;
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
            // Point2 is where the lead leaves the circle, and Point3 is the lead's outer end one
            // body width or height further out: for the default rect and direction 0, (100, 75) to
            // (150, 75).
            PointF Point2 = new PointF(rect.X + num3 * rect.Width + num4 * rect.Width / 2 + num1*rect.Width/2, rect.Y+ num3 * rect.Height / 2 + num2 * rect.Height / 2 + num1 * rect.Height);
            
            PointF Point3 = new PointF(rect.X + num3 * 2 * rect.Width + num4 * rect.Width / 2 - num2 * rect.Width + num1 * rect.Width / 2, rect.Y + num3 * rect.Height / 2 - num4 * rect.Height + num2 * rect.Height / 2 + 2 * num1 * rect.Height);
            float sizeE = rect.Width / 8;
            dian1.pos = Point3;
            // 1000 samples with deltaX = Width/999 span exactly one width; with n = 1 the sine
            // completes one full period across it, with amplitude Width/4.
            int numKeyPoints = 1000;
            PointF[] keyPointsArray1 = new PointF[numKeyPoints];
            float deltaX = rect.Width / (numKeyPoints - 1);
            PointF[] keyPointsArray2 = new PointF[numKeyPoints];
            float n = 1;
            for (int i = 0; i < numKeyPoints; i++)
            {
                // Multiplying by (num3+num2) zeroes this wave for directions 1 and 3, and
                // (num4+num1) zeroes the other for 0 and 2, so the unused array is filled with one
                // repeated point and only one wave shows.
                float x = (num3+num2) * (rect.X + i * deltaX + num4 * rect.Width / 2 + num1 * rect.Width / 2);
                float y = (num3+num2) * (rect.Y + num3 * rect.Height / 2 + num4 * rect.Height + num2 * rect.Width / 2 + (float)((rect.Width / 4) * Math.Sin(2 * Math.PI * n * (x - rect.X) / (2 * rect.Width / 2))));
                float x1 = (num4 + num1) * (rect.Y + i * deltaX);
                // y1 is mirrored about the circle's vertical centre line X + W/2, and the pair is
                // stored as (y1, x1) so the vertical wave runs top to bottom.
                float y1 = 2 * (rect.X + rect.Width / 2)-(num4 + num1) * (rect.X + num4 * rect.Height / 2 + num1 * rect.Width / 2 + (float)((rect.Width / 4) * Math.Sin(2 * Math.PI * n * (x1 - rect.Y) / (2 * rect.Width / 2))));
                keyPointsArray1[i] = new PointF(x, y);
                keyPointsArray2[i] = new PointF(y1, x1);
            }
            g.DrawLines(mypen, keyPointsArray1);
            g.DrawLines(mypen, keyPointsArray2);

            g.DrawEllipse(mypen, rect.X, rect.Y, rect.Width, rect.Height);
            g.DrawLine(mypen, Point2, Point3);
            // The offsets put the terminal circle beyond the lead end: right of Point3 for
            // direction 0, above it for 1, left for 2 and below for 3.
            g.DrawEllipse(mypen, Point3.X - num4 * sizeE / 2 - num2 * sizeE  -num1* sizeE / 2, Point3.Y - num3 * sizeE / 2 - num4 * sizeE  - num2 * sizeE / 2, sizeE, sizeE);
        }
    }
}
