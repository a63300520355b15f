/*
 * Models a generator as a powered circle with a straight lead, plus one node at the lead's end.
 * Draw turns the circle and lead about the circle's center by Angle, but draws nodes from their
 * own stored coordinates. Resize and Rotate therefore move node coordinates themselves, so the
 * node stays on the lead's tip.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace 发电厂 {
    public class Generator : Element {
        public float Radius { get; set; }
        public float Length { get; set; }

        public Generator(float x, float y, float radius, float length) : base(x, y) {
            Radius = radius;
            Length = length;
            IsPowered = true;
            // The node goes at the lead's far end. For X=0, Y=0, Radius=10 and Length=20, it lands
            // at (40,10).
            AddNode(X + Radius * 2 + Length, Y + Radius , 2.5f);
            foreach(Node node in Nodes) {
                node.IsPowered = true;
            }
        }

        public override void Draw(Graphics g) {
            base.Draw(g);
            float pivotX = X + Radius;
            float pivotY = Y + Radius;

            var oldstate = g.Save();

            g.TranslateTransform(pivotX , pivotY );
            g.RotateTransform(Angle);
            g.TranslateTransform(-pivotX, -pivotY);

            var pen = IsPowered ? Pens.Red : Pens.Black;

            g.DrawEllipse(pen, X, Y, Radius * 2, Radius * 2);
            g.DrawLine(pen, X + Radius * 2, Y + Radius, X + Radius * 2 + Length, Y + Radius);

            // Nodes are drawn after the restore, outside the rotation, because Rotate already
            // moved their coordinates.
            g.Restore(oldstate);

            foreach (var node in Nodes) {
                node.Draw(pivotX, pivotY, g);
            }
        }

        public override bool Contains(PointF point) {
            float dx = point.X - (X + Radius);
            float dy = point.Y - (Y + Radius);
            // The hit test covers only the circle's disc, not the lead.
            return dx * dx + dy * dy <= Radius * Radius;
        }

        public override void Resize(float scale) {
            Radius *= scale;
            Length *= scale;
            TextSize *= scale;
            foreach(var node in Nodes) {
                node.Resize(scale);
                // Offsets are measured from the fixed top-left corner X,Y, so scaling grows the
                // element right and down.
                float relativeX=node.X - X;
                float relativeY = node.Y - Y;
                node.X = X + relativeX * scale;
                node.Y = Y + relativeY * scale;
            }
        }

        public override void Rotate(float angle) {
            Angle += angle;
            float centerX = X + Radius;
            float centerY = Y + Radius;
            // Converts degrees, the unit RotateTransform uses, to radians for Math.Cos and
            // Math.Sin. For example, 90 turns a node offset of (30,0) into (0,30).
            double radian = angle * Math.PI / 180.0;

            foreach(var node in Nodes) {
                float relativeX = node.X - centerX;
                float relativeY = node.Y - centerY;
                float rotatedX = (float)(relativeX * Math.Cos(radian) - relativeY * Math.Sin(radian));
                float rotatedY = (float)(relativeX * Math.Sin(radian) + relativeY * Math.Cos(radian));
                node.X = centerX + rotatedX;
                node.Y = centerY + rotatedY;

            }
        }
    }
}
