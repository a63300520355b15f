/*
 * Models an element drawn as one straight line in rect2, turned by direction modulo 4. ispick and
 * draw each reduce direction to exactly one set flag, which picks either a horizontal line through
 * the middle of rect2 or a vertical line on its right edge. draw also moves dian1 and dian2 to the
 * line ends.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace 试验版
{
    internal class muxian:element
    {
        public muxian(Graphics gra) : base(gra)
        {
            dian1 = new dian(this, gra);
            dian2 = new dian(this, gra);
            sbname = "mx";
        }
        /// <summary>
        /// Unlike draw, this changes rect2 itself, so repeated calls multiply the size.
        /// </summary>
        public override void Resize(float scale)
        {
            rect2.Width *= scale;
            rect2.Height *= scale;
        }
        // 修改判断逻辑（从右向左开口）
        public override bool ispick(Point p)
        {
            int sw = 0; int xw = 0; int xs = 0; int sx = 0;
            // A negative direction gives a negative remainder in C#, so -1, -2 and -3 all take the
            // last branch.
            if (direction % 4 == 0) { sx = 1; xw = 0; sw = 0; xs = 0; }//方向与电建重合
            else if (direction % 4 == 1) { sx = 0; xw = 0; sw = 1; xs = 0; }//方向与电建重合
            else if (direction % 4 == 2) { sx = 0; xw = 0; sw = 0; xs = 1; }//方向与电建重合
            else { sx = 0; xw = 1; sw = 0; xs = 0; }//方向与电建重合
                                                    // 创建逻辑表面（对称补偿）
            float startX = rect2.X + rect2.Width + (sw + xw) * 8;
            float endY = rect2.Y + (sx + xs) * rect2.Height / 2 + (sx + xs) * 8 + (sw + xw) * rect2.Height;

            // 判断条件反转
            if (p.X >= rect2.X + ((sw + xw) * (rect2.Width - 8)) &&
                p.X <= startX &&
                p.Y >= rect2.Y + (sx + xs) * rect2.Height / 2 - (sx + xs) * 8 &&
                p.Y <= endY)
                return true;

            return false;
        }
        // 修改绘制坐标生成
        public override void draw(Graphics g, Pen mypen, float scale)
        {
            // Scales a copy of rect2, so the stored rect2 keeps its size and a scale other than 1
            // does not compound over repeated redraws.
            RectangleF rect2 = this.rect2;
            rect2.Width = rect2.Width * scale;
            rect2.Height = rect2.Height * scale;
            int sw = 0; int xw = 0; int xs = 0; int sx = 0;
            if (direction % 4 == 0) { sx = 1; xw = 0; sw = 0; xs = 0; }//aa 右上左下
            else if (direction % 4 == 1) { sx = 0; xw = 0; sw = 1; xs = 0; }//dd 上左下右
            else if (direction % 4 == 2) { sx = 0; xw = 0; sw = 0; xs = 1; }//a 左上右下
            else { sx = 0; xw = 1; sw = 0; xs = 0; }//d 下左上右
            PointF p1 = new PointF(rect2.X + (sw + xs) * rect2.Width + (xw) * rect2.Width, rect2.Y + ((sx + xs) * rect2.Height / 2) + (sw) * rect2.Height);
            PointF p2 = new PointF(rect2.X + ((sx + sw + xw) * rect2.Width), rect2.Y + ((sx + xs) * rect2.Height / 2) + (xw * rect2.Height));
            // For direction 0, dian1 gets the right end of the middle line and dian2 the left end.
            dian1.pos = p2;
            dian2.pos = p1;
            g.DrawLine(mypen, p1, p2);

        }
    }
}
