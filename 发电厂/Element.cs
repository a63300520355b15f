using System.Collections.Generic;
using System.Drawing;

namespace 发电厂 {
    /// <summary>
    /// 发电厂部件的基类：(X, Y) 是部件的左上角，Angle 是转过的角度，Nodes 是它的端子。
    /// 子类画出自己的图形，并给出自己的点选、缩放和旋转。
    /// </summary>
    public abstract class Element {
        public float X { get; set; }
        public float Y { get; set; }
        public float Angle { get; set; }
        public bool IsPowered { get; set; }
        public float TextSize { get; set; }
        public List<Node> Nodes { get; } = new List<Node>();

        protected Element(float x, float y) {
            X = x;
            Y = y;
        }

        public void AddNode(float x, float y, float size) {
            Nodes.Add(new Node(x, y, size));
        }

        // 基类没有自己的图形，子类在 base.Draw(g) 之后画出部件本身。
        public virtual void Draw(Graphics g) {
        }

        public abstract bool Contains(PointF point);
        public abstract void Resize(float scale);
        public abstract void Rotate(float angle);
    }
}
