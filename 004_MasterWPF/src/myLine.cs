using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Security.Cryptography;

namespace MasterWPF
{
    partial class myLine
    {
        /// <summary>
        /// The connection picked by dragging one of its labels onto an icon; the Delete key and the
        /// delete button act on it, and it is null when nothing is picked.
        /// </summary>
        public static myLine selected;

        private Image start, end;
        private Line line;
        private Arrow arrow;
        private List<ImgBox> list;

        private TextBlock triggerText, actionText;
        public bool hasHandeledSameDirection;
        private System.Windows.Controls.Canvas canvas;

        /// <summary>
        /// The canvas is the surface every part of this connection is added to and removed from,
        /// and the list is the icon-to-combo mapping used to find icons and their unit names.
        /// </summary>
        public myLine(System.Windows.Controls.Canvas canvas, List<ImgBox> list)
        {
            
            arrow = new Arrow();
            triggerText = new TextBlock();
            actionText = new TextBlock();
            triggerText.Background = Brushes.White;
            actionText.Background = Brushes.White;
            this.canvas = canvas;
            this.list = list;
            hasHandeledSameDirection = false;

            
        }

        /// <summary>
        /// The line must be set with setLine first; its coordinates are truncated to whole numbers
        /// before the arrow head is computed.
        /// </summary>
        public void DrawArrow()
        {
           arrow.Draw(canvas, (int)line.X1, (int)line.Y1, (int)line.X2, (int)line.Y2);
        }

        public void setStart(Image start)
        {
            this.start = start;
        }
        public void setEnd(Image end)
        {
            this.end = end;
        }
        /// <summary>
        /// The same Line is handed to the arrow so that the head follows the line's current end
        /// point.
        /// </summary>
        public void setLine(Line line)
        {
            this.line = line;
            arrow.setLine(line);
        }

        public Image getEnd()
        {
            return end;
        }

        public Image getStart()
        {
            return start;
        }

        public Line getLine()
        {
            return line;
        }

        /// <summary>
        /// Removes every visual this connection owns from the canvas; removing an element that is
        /// not there does nothing, so a second call is harmless.
        /// </summary>
        public void deleteLine()
        {
            canvas.Children.Remove(line);
            canvas.Children.Remove(triggerText);
            canvas.Children.Remove(actionText);

            canvas.Children.Remove(arrow);
        }

        /// <summary>
        /// Labels are placed only the first time, while they are not yet children of the canvas, so
        /// the drag handlers are attached once and later calls leave a moved label where it is.
        /// </summary>
        public void UpdateText()
        {
           
            if (!canvas.Children.Contains(triggerText))
            {
                triggerText.BringIntoView();
                triggerText.MouseDown += new MouseButtonEventHandler(myimg_MouseDown);
                triggerText.PreviewMouseMove += new MouseEventHandler(myimg_MouseMove);
                triggerText.PreviewMouseUp += new MouseButtonEventHandler(myimg_MouseUp);

                // A line running more than 150 units to the left puts the trigger label 48 units
                // inside its start; for example, X1 = 400 puts the label at left 352.
                if (line.X1 - line.X2 > 150)
                {
                    Canvas.SetLeft(triggerText, line.X1 - 48);
                    Canvas.SetTop(triggerText, (line.Y1 + line.Y2) / 2 - 13);
                }
                else
                    if (line.X2 - line.X1 > 150)
                    {
                        Canvas.SetLeft(triggerText, line.X1 + 48);
                        // This branch divides the Y sum by four rather than two, so the label sits
                        // higher than the midpoint: with Y1 = 100 and Y2 = 300 the top is 87
                        // instead of 187.
                        Canvas.SetTop(triggerText, (line.Y1 + line.Y2) / 4 - 13);
                    }
                    else
                    {
                        Canvas.SetLeft(triggerText, (line.X1 + line.X2) / 2);
                        Canvas.SetTop(triggerText, (line.Y1 + line.Y2) / 2 - 13);
                    }

                triggerText.BitmapEffect = new System.Windows.Media.Effects.DropShadowBitmapEffect();
                triggerText.BringIntoView();

                triggerText.TextDecorations = TextDecorations.Baseline;
            }
            // Mirrors the trigger label, with the action label placed 48 units in from the end
            // point.
            if (!canvas.Children.Contains(actionText))
            {
                actionText.BringIntoView();
                actionText.MouseDown += new MouseButtonEventHandler(myimg_MouseDown);
                actionText.PreviewMouseMove += new MouseEventHandler(myimg_MouseMove);
                actionText.PreviewMouseUp += new MouseButtonEventHandler(myimg_MouseUp);
                if (line.X1 - line.X2 > 150)
                {
                    Canvas.SetLeft(actionText, line.X2 + 48);
                    Canvas.SetTop(actionText, (line.Y1 + line.Y2) / 4 - 13);
                }
                else
                    if (line.X2 - line.X1 > 150)
                    {
                        Canvas.SetLeft(actionText, line.X2 - 48);
                        Canvas.SetTop(actionText, (line.Y1 + line.Y2) / 2 - 11);
                    }
                    else
                    {
                        Canvas.SetLeft(actionText, (line.X1 + line.X2) / 2);
                        Canvas.SetTop(actionText, (line.Y1 + line.Y2) / 2 - 11);
                    }

                actionText.BitmapEffect = new System.Windows.Media.Effects.DropShadowBitmapEffect();
                actionText.BringIntoView();
            }
        }
        private void myimg_MouseUp(object sender, MouseButtonEventArgs e)
        {

            ((TextBlock)sender).ReleaseMouseCapture();
        }

        /// <summary>
        /// Moves a captured label with the mouse, offset by 20 and 10 so the pointer stays over the
        /// text.
        /// </summary>
        private void myimg_MouseMove(object sender, MouseEventArgs e)
        {
            if (((TextBlock)sender).IsMouseCaptured)
            {
                Point mouseCurrent = e.GetPosition(null);
                double newX = mouseCurrent.X;
                double newY = mouseCurrent.Y;


                TextBlock myObj = (TextBlock)sender;
                myObj.SetValue(Canvas.LeftProperty, newX - 20);
                myObj.SetValue(Canvas.TopProperty, newY - 10);

                double left = Canvas.GetLeft(myObj);
                double top = Canvas.GetTop(myObj);

                // Only icons whose name contains "image", or the two ends of this connection, can
                // receive a dropped label.
                foreach (ImgBox i in list)
                {
                    Image val = i.img;

                    if (val.Name.Contains("image") || val.Equals(start) || val.Equals(end))
                    {
                        double left2 = Canvas.GetLeft(val);

                        double top2 = Canvas.GetTop(val);
                        double right = val.Width + left2;
                        double bottom = val.Height + top2;
                        // The test uses the label's top-left corner and strict bounds, so a corner
                        // lying exactly on an icon edge does not count as a hit.
                        if ((left > left2 && left < right && top > top2 && top < bottom))
                        {
                            if (myObj.Name.Equals("actionText"))
                            {
                                actionText.SetValue(Canvas.LeftProperty, Canvas.GetLeft(val));
                                actionText.SetValue(Canvas.TopProperty, Canvas.GetTop(val));
                            }
                            else
                            {
                                triggerText.SetValue(Canvas.LeftProperty, Canvas.GetLeft(val));
                                triggerText.SetValue(Canvas.TopProperty, Canvas.GetTop(val));
                            }

                            // Marks this connection as selected and turns it red, unless the icon
                            // under the label is itself being dragged.
                            if (!val.IsMouseCaptured)
                            {
                                selected = this;
                                line.Stroke = Brushes.Red;
                            }

                            return;
                        }
                    }
                }
                // When the label is over no target, the line returns to its normal colour and the
                // selection is cleared.
                line.Stroke = Brushes.SteelBlue;
                selected = null;
        
            }
        }
        

        private void myimg_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ((TextBlock)sender).CaptureMouse();
        }

        /// <summary>
        /// Returns the unit name of the start icon as an int, or -1 when that icon is not in the
        /// list.
        /// </summary>
        public int getStartNameEnum()
        {
            foreach (ImgBox i in list)
            {
                Image val = i.img;
                if (val.Equals(start))
                {
                    return (int)i.nameEnum;
                }
            }

            return -1;
        }
        public int getEndNameEnum()
        {
            foreach (ImgBox i in list)
            {
                Image val = i.img;
                if (val.Equals(end))
                {
                    return (int)i.nameEnum;
                }
            }
            return -1;
        }

    }
}
