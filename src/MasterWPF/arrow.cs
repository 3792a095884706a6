using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;

namespace MasterWPF
{
    /// <summary>
    /// Draws a two-stroke arrow head at the end of a connection line into its own DrawingVisual.
    /// </summary>
    class Arrow : UserControl
    {
        readonly double ArrowAngle;  // degrees 
        readonly double ArrowLength; // units same as line thickness 
        private Line line;
        /// <summary>
        /// One visual per arrow, so drawing one arrow does not replace another's head.
        /// </summary>
        private DrawingVisual drawingVisual = new DrawingVisual();

        public Arrow()
        {
            ArrowAngle = 20;
            ArrowLength = 15;
        }

        public void setLine(Line line)
        {
            this.line = line;
        }


        public void Draw(System.Windows.Controls.Canvas canvas, int x1, int y1, int x2, int y2)
        {
            int x, y;
            // The step points from the end back towards the start. A horizontal line gives a unit
            // step of plus or minus 1 in x and none in y; otherwise the step is about 10 units long
            // along the line, so slope m = 1 gives dx = dy = 7 or -7 after truncation.
            if (y1 == y2)
            {
                if (x1 > x2)
                {
                    x = 1;
                }
                else
                {
                    x = -1;
                }
                y = 0;
            }
            else
            {
                if (y1 > y2)
                {
                    double m = (double)(x1 - x2) / (y1 - y2);
                    double dy = 10 / Math.Sqrt(1 + m * m);
                    double dx = m * dy;

                    x = (int)dx;
                    y = (int)dy;
                }
                else
                {
                    double m = (double)(x2 - x1) / (y2 - y1);
                    double dy = -10 / Math.Sqrt(1 + m * m);
                    double dx = m * dy;
                    x = (int)dx;
                    y = (int)dy;
                }
            }
            
            DrawingContext dc = drawingVisual.RenderOpen();

            // The reference point lies back along the line from the end, and V is the direction
            // the two head strokes point.
            Point StartPoint = new Point(line.X2 + 15 * x, line.Y2 + 15 * y);
            Point EndPoint = new Point(line.X2, line.Y2);

            Vector V = StartPoint - EndPoint;
            Matrix rotation = new Matrix();

            canvas.InvalidateVisual();
            V.Normalize();

            // Each stroke is rotated half the head angle, 10 degrees, to either side of V and is
            // 15 units long.
            rotation.Rotate(ArrowAngle / 2);
            Point P1 = EndPoint + ArrowLength* V * rotation;

            rotation = new Matrix();
            rotation.Rotate(-ArrowAngle / 2);
            Point P2 = EndPoint + ArrowLength* V * rotation;

            dc.DrawLine((Pen)Application.Current.MainWindow.FindResource("myPen"), EndPoint, P1);
            dc.DrawLine((Pen)Application.Current.MainWindow.FindResource("myPen"), EndPoint, P2);
                
            dc.Close();
            // The arrow is added only once and at index 1, so it stays below the later children;
            // index 0 holds the label.
            if (!canvas.Children.Contains(this))
                canvas.Children.Insert(1, this);
        }
    }
}
