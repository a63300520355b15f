using System.Drawing;

namespace 发电厂 {
    /// <summary>
    /// 部件的端子：以 (X, Y) 为圆心、半径为 Size 的小圆，通电时为红色。
    /// </summary>
    public class Node {
        public float X { get; set; }
        public float Y { get; set; }
        public float Size { get; set; }
        public bool IsPowered { get; set; }

        public Node(float x, float y, float size) {
            X = x;
            Y = y;
            Size = size;
        }

        public void Resize(float scale) {
            Size *= scale;
        }

        // (X, Y) 已经是旋转后的位置，所以 pivot 只是部件的转轴，不再参与计算。
        public void Draw(float pivotX, float pivotY, Graphics g) {
            var pen = IsPowered ? Pens.Red : Pens.Black;
            g.DrawEllipse(pen, X - Size, Y - Size, Size * 2, Size * 2);
        }
    }
}
