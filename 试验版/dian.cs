/*
 * Models connection points of circuit elements and the wires drawn between them. Each dian belongs
 * to an element and owns a liness that keeps the endpoints of the last wire drawn from it. liness
 * draws an elbow path of three segments, horizontal, vertical and horizontal, bending at the
 * midpoint X, and tests clicks against it either by rectangular bands or by point-to-segment
 * distance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;

namespace 试验版
{
    [Serializable]
    public class dian
    {

        public PointF pos;//点位置。
        public element fatherelement;

        public RectangleF rectt;//一个透明巨型。用于选中点。
        public bool ispower;
        public Graphics g;
        public string sbname;
        public List<dian> linkpoints = new List<dian>();
        public liness line1;
        public Pen pen = new Pen(Color.Black);



        /// <summary>
        /// line1 starts with the fixed endpoints (50,50) and (60,60) until DrawLine overwrites
        /// them.
        /// </summary>
        public dian(element fe, Graphics gra)
        {
            fatherelement = fe;
            g = gra;
            sbname = "dd";
            PointF p1 = new PointF(50, 50); PointF p2 = new PointF(60, 60);
            line1 = new liness(p1,p2, this,g);
            ispower = false;
        }
        public Boolean IsSelect(Point e)
        {
            // The hit box runs from 5 pixels left of and above pos to 10 pixels right of and below
            // it, so for pos (100,100) clicks from (95,95) to (110,110) count.
            if (new RectangleF(pos.X - 5, pos.Y - 5, 15, 15).Contains(e))
            {
                return true;
            }
            else return false;
        }
        //绘制两个电器的连线。
        public void DrawLine(dian nextNode, Graphics g,Pen mypen)
        {
            if(this == nextNode)
            {
                return;
                
            }
            else
            {
                //连线格子处于pos和nextpos之间。
                rectt = new RectangleF(pos.X, pos.Y, (nextNode.pos.X-pos.X), nextNode.pos.Y-pos.Y);
                // Keeping both endpoints in line1 lets later hit tests check the wire just drawn.
                // rectt's width and height are negative when nextNode lies left of or above pos.
                this.line1.pos = pos;
                this.line1.pos2 = nextNode.pos;
                PointF pp1 = new PointF(rectt.X + rectt.Width / 2, rectt.X + rectt.Height / 2);//绘制中线。

                // For a wire from (0,0) to (40,20) the bends are at (20,0) and (20,20).
                g.DrawLine(mypen, rectt.X, rectt.Y, pp1.X, rectt.Y);
                g.DrawLine(mypen, pp1.X, rectt.Y, pp1.X, rectt.Y + rectt.Height);
                g.DrawLine(mypen, pp1.X, rectt.Y + rectt.Height, rectt.X + rectt.Width, rectt.Y + rectt.Height);//更改概念，可以有侧边
            }
            
        }
    }
    [Serializable]
    public class liness
    {
        public RectangleF rect;//一个透明巨型。用于选中点。
        public dian fatherdian;
        public String sbname;

        public PointF pos;
        public PointF pos2;
        public PointF middlePos;


        public Pen pen=new Pen(Color.Black);
        //绘制两个电器的连线。
        public liness(PointF p1, PointF p2,dian fd,Graphics g)
        {
            fatherdian = fd;
            this.pos = p1;
            this.pos2 = p2;
            sbname = "ll";
        }
        // 判断点击点是否在线附近
        public virtual bool ispick(Point p)
        {
            // Each branch is a band 10 pixels either side of one segment. When pos2.X is less than
            // pos.X the two horizontal ranges are empty, and only the vertical band can match.
            PointF pp = new PointF((pos.X + pos2.X) / 2, (pos.Y + pos2.Y) / 2);

            if (p.X >= (pos.X) && p.X <= pp.X
                && p.Y >= pos.Y -10 && p.Y <= pos.Y + 10)
            {
                return true;
            }
            else if (p.X >= (pp.X) - 10 && p.X <= pp.X + 10
                && p.Y >= Math.Min(pos.Y, pos2.Y) -10 && p.Y <= Math.Max(pos.Y, pos2.Y) + 10)
            {
                return true;
            }
            else if (p.X >= (pp.X) && p.X <= pos2.X
                && p.Y >= pos2.Y -10 && p.Y <= pos2.Y +10)
            {
                return true;
            }
            else
            { return false; }

        }
       
        /// <summary>
        /// Measures the true distance to each of the three segments, so any endpoint order works,
        /// with a tolerance of 5 pixels.
        /// </summary>
        public bool IsPointNearLine(PointF clickPos)
        {
            const float clickThreshold = 5.0f;//误差范围，5像素内
            //计算中间点坐标
            PointF middlePos = new PointF((pos.X + pos2.X) / 2, (pos.Y + pos2.Y) / 2);

            // 第一段线 (点1 → 水平线右端点)
            if (PointToLineDistance(clickPos, pos, new PointF(middlePos.X, pos.Y)) <= clickThreshold)
            {
                return true;
            }

            // 第二段线 (垂直线 x=centerX)
            if (PointToLineDistance(clickPos,
                new PointF(middlePos.X, pos.Y),
                new PointF(middlePos.X, pos2.Y)) <= clickThreshold)
            {
                return true;
            }

            // 第三段线 (点2 → 垂直线下端点)
            if (PointToLineDistance(clickPos,
                new PointF(middlePos.X, pos2.Y),
                pos2) <= clickThreshold)
            {
                return true;
            }

            return false;
        }
       
        private float PointToLineDistance(PointF p, PointF lineStart, PointF lineEnd)
        {
            float dx = p.X - lineStart.X;
            float dy = p.Y - lineStart.Y;
            float lineDx = lineEnd.X - lineStart.X;
            float lineDy = lineEnd.Y - lineStart.Y;
            float lengthSquared = lineDx * lineDx + lineDy * lineDy;

            // 线段长度为0时取起点
            float t = lengthSquared != 0 ? (dx * lineDx + dy * lineDy) / lengthSquared : -1;

            float closestX;
            float closestY;
            // Clamping t to 0..1 gives the nearest point on the segment itself. With start (0,0)
            // and end (10,0), p (5,3) gives t 0.5 and distance 3, while p (-4,3) gives t -0.4,
            // closest point (0,0) and distance 5.
            if (t < 0)
            {
                closestX = lineStart.X;
                closestY = lineStart.Y;
            }
            else if (t > 1)
            {
                closestX = lineEnd.X;
                closestY = lineEnd.Y;
            }
            else
            {
                closestX = lineStart.X + t * lineDx;
                closestY = lineStart.Y + t * lineDy;
            }

            float offsetX = p.X - closestX;
            float offsetY = p.Y - closestY;
            return (float)Math.Sqrt(offsetX * offsetX + offsetY * offsetY);
        }

        public virtual void draw(Graphics g, Pen mypen)
        {
           // Draws the same elbow path as dian.DrawLine from the stored pos and pos2, using this
           // object's own pen field.
           PointF pp1 = new PointF((pos.X + pos2.X) / 2, (pos.Y + pos2.Y) / 2);

            g.DrawLine(pen, pos.X, pos.Y, pp1.X, pos.Y);
            g.DrawLine(pen, pp1.X, pos.Y, pp1.X, pos2.Y);
            g.DrawLine(pen, pp1.X, pos2.Y, pos2.X, pos2.Y);
        }

    }

}
