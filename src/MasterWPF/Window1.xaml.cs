/*
 * Runs an editor where icons on backCanvas can be dragged around or joined by drawn connections,
 * and where those connections become simulator rules. A press on an icon (myimg_MouseDown) records
 * start, decides between moving and connecting, and captures the mouse. myimg_MouseMove then
 * either moves the icon with its paired combo box and calls DrawLines to re-route the attached
 * lines, or stretches tempLine and picks a target in stop. myimg_MouseUp ends the drag and calls
 * drawLineBetweenObject when stop is set. Connectors keeps every myLine, and all these handlers
 * share the window's fields, so they rely on this press, move, release order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Media;
using System.Windows.Media.Effects;
using Common;

namespace MasterWPF
{
    /// <summary>
    /// Pairs an icon with the combo box found near it in the Window1 constructor and with the
    /// UnitName that myLine.FindStates assigns; nameEnum keeps the enum's default until that
    /// happens.
    /// </summary>
    class ImgBox
    {
        private ComboBox comboBox;
        private Common.nameUnits.UnitName unitName;
        private Image image;
        
        public ImgBox()
        {}

        public System.Windows.Controls.ComboBox cb
        {
            get { return comboBox; }
            set { comboBox = value; }
        }

        public System.Windows.Controls.Image img
        {
            get { return image; }
            set { image = value; }
        }

        public Common.nameUnits.UnitName nameEnum
        {
            get { return unitName; }
            set { unitName = value; }
        }

    }

    /// <summary>
    /// Keeps every connection on the canvas and creates the visual Line for each one as it is
    /// added.
    /// </summary>
    class Connectors
    {
        /// <summary>
        /// Holds only lines accepted by addLine, so both endpoints of every entry are set.
        /// </summary>
        private List <myLine> lineList;
        private Line visualLine;
        private Canvas canvas;

        public Connectors(Canvas canvas)
        {
            lineList = new List <myLine>();
            this.canvas = canvas;
        }
        public void addLine(myLine line)
        {
            // A connection missing either icon gets no visual and no list entry.
            if (line.getEnd() == null || line.getStart() == null)
                return;

            visualLine = new Line();
            // setLine runs before the coordinates below are set; it hooks the mouse handlers,
            // creates the arrow strokes and makes this connection the selected one.
            line.setLine(visualLine);
            // Each endpoint sits 50 right of and 65 below its icon's canvas position, so an icon
            // at (200, 100) gives the point (250, 165).
            visualLine.X1 = Canvas.GetLeft(line.getStart())+50;
            visualLine.Y1 = Canvas.GetTop(line.getStart())+65;
            visualLine.X2 = Canvas.GetLeft(line.getEnd()) +50;
            visualLine.Y2 = Canvas.GetTop(line.getEnd())+65;
            visualLine.Stroke = System.Windows.Media.Brushes.SteelBlue;
            visualLine.StrokeThickness = 6;

            // Index 1 comes right after label1, which the constructor moves to index 0, so the
            // icons that come later in Children draw over the line.
            canvas.Children.Insert(1,visualLine);
            visualLine.Visibility = System.Windows.Visibility.Visible;

            lineList.Add(line);
        }
        /// <summary>
        /// Drops the connection from the list only; callers then call myLine.deleteLine to take its
        /// visuals off the canvas.
        /// </summary>
        public void removeLine(myLine line){
            lineList.Remove(line);
        }

        /// <summary>
        /// Returns a new list of every connection with img at either end; an icon with no
        /// connections gives an empty list, and a null img matches nothing.
        /// </summary>
        public List<myLine> getConnections(Image img)
        {
            List<myLine> tempList = new List<myLine>();
            
            foreach(myLine l in lineList)
            {
                if(l.getStart().Equals(img) || l.getEnd().Equals(img))
                    tempList.Add(l);
            }

            return tempList;
        }

    }
    public partial class Window1 : Window
    {
        /// <summary>
        /// Holds the last result of getConnections inside DrawLines; a recursive call overwrites
        /// it, but the foreach in the outer call keeps the list it started with.
        /// </summary>
        List <myLine> cList;
        /// <summary>
        /// Set when drawLineBetweenObject creates a connection and cleared at the start of each
        /// mouse release; while it is set, a drag does not stretch tempLine.
        /// </summary>
        bool drawed = false;

        /// <summary>
        /// move means the current press drags the icon; hight and width record that the press fell
        /// outside the inner region vertically or horizontally.
        /// </summary>
        bool move = false, hight = false, width = false;
        /// <summary>
        /// Canvas position of the pressed icon, refreshed after each move step so the next step
        /// works from the new place.
        /// </summary>
        double canvasLeft, canvasTop;
        /// <summary>
        /// start is the icon the press began on; stop is the icon under the pointer that may
        /// receive the connection, or null.
        /// </summary>
        Image start, stop;
        /// <summary>
        /// True from press to release; while it is true, img_MouseMove does not switch the cursor
        /// to SizeAll.
        /// </summary>
        Boolean mouseDown = false;
        Point mouseClick;
        Connectors connections;
        /// <summary>
        /// Rubber-band line from the start icon to the pointer, present on the canvas only during a
        /// connect drag.
        /// </summary>
        Line tempLine;
        Point mouseCurrent;
        DropShadowBitmapEffect droppshadow;
        RadialGradientBrush grayOutMove;
        /// <summary>
        /// Every icon paired with its combo box by the constructor; the same list is handed to each
        /// myLine.
        /// </summary>
        List<ImgBox> comboboxes;
        ImgBox imgbox;
        /// <summary>
        /// Icon that last got a left-button press, compared with the icon the button is released
        /// on.
        /// </summary>
        Image MouseDownImg;
        /// <summary>
        /// Simulator window, null until the first run and again after it closes.
        /// </summary>
        private Simulator SimWin;

        public Window1()
        {
            this.InitializeComponent();

            comboboxes = new List<ImgBox>();
            connections = new Connectors(backCanvas);
            tempLine = new Line();
            grayOutMove = new RadialGradientBrush();
            droppshadow = new System.Windows.Media.Effects.DropShadowBitmapEffect();

            // Moving label1 to index 0 puts it under every other child and keeps it first, so
            // later Insert(1, ...) calls for lines land right after it.
            backCanvas.Children.Remove(label1);
            backCanvas.Children.Insert(0, label1);

            foreach (var item in backCanvas.Children)
            {
                // An exception for one child is swallowed and the loop goes on to the next child.
                try
                {
                    // Every child of the same type as Alarm is cast to Image and treated as an
                    // icon; other children are skipped.
                    if (item.GetType().Equals(this.Alarm.GetType()))
                    {
                        Image val = (Image)item;

                        // Children whose Name contains "frame" get no handlers and no shadow.
                        if (!val.Name.Contains("frame"))
                        {

                            // The preview handlers drive moving and connecting; the plain Mouse
                            // handlers only change the cursor, the opacity mask and MouseDownImg.
                            val.PreviewMouseDown += new MouseButtonEventHandler(myimg_MouseDown);
                            val.PreviewMouseMove += new MouseEventHandler(myimg_MouseMove);
                            val.PreviewMouseUp += new MouseButtonEventHandler(myimg_MouseUp);
                            val.TextInput += new TextCompositionEventHandler(myimg_TextInput);
                            val.LostMouseCapture += new MouseEventHandler(myimg_LostMouseCapture);
                            val.MouseLeave += new MouseEventHandler(img_MouseLeave);
                            val.MouseMove += new MouseEventHandler(img_MouseMove);
                            val.MouseLeftButtonUp += new MouseButtonEventHandler(img_MouseLeftButtonUp);
                            val.MouseLeftButtonDown += new MouseButtonEventHandler(img_MouseLeftButtonDown);
                            // This subscribes on the window once per icon, so Window1_KeyUp runs
                            // several times per key release; after the first run selected is null
                            // and the rest do nothing.
                            KeyUp += new KeyEventHandler(Window1_KeyUp);

                            val.BitmapEffect = droppshadow;

                            // Pairs the icon with the first combo box whose top-left lies strictly
                            // between left - 50 and left + 100 and between top and top + 170, and
                            // hides that box until a connection is selected. For an icon at (200,
                            // 100), a box at (215, 223) matches.
                            foreach (var item2 in backCanvas.Children)
                            {
                                if (item2.GetType().Equals(this.comboBox1.GetType()))
                                {
                                    ComboBox c = (ComboBox)item2;
                                    if (Canvas.GetLeft(c) > Canvas.GetLeft(val) - 50 && Canvas.GetLeft(c) < Canvas.GetLeft(val) + 100 && Canvas.GetTop(c) > Canvas.GetTop(val) && Canvas.GetTop(c) < Canvas.GetTop(val) + 170)
                                    {
                                        c.Visibility = System.Windows.Visibility.Hidden;
                                        imgbox = new ImgBox();
                                        imgbox.cb = c;
                                        imgbox.img = val;
                                        comboboxes.Add(imgbox);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                catch
                {
                }
            }
        }

        /// <summary>
        /// Delete or Backspace removes the selected connection; removeLine must come first because
        /// deleteLine clears myLine.selected.
        /// </summary>
        private void Window1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete || e.Key == Key.Back)
            {
                if (myLine.selected != null)
                {
                    connections.removeLine(myLine.selected);
                    myLine.selected.deleteLine();
                }

            }
        }

        private void img_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Remembered so that img_MouseLeftButtonUp can tell whether the press and the release
            // hit the same icon.
            MouseDownImg = (Image)sender;
        }

        private void img_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Point mouse = e.GetPosition((Image)sender);

            if (mouse.X > 10 && mouse.X < 95 && mouse.Y > 100 && mouse.Y < 120 && ((Image)sender).Equals(MouseDownImg))
            {
            }
        }

        /// <summary>
        /// Uses the icon-relative region x 10 to 95, y 25 to 120, the same bounds myimg_MouseDown
        /// uses to choose connecting over moving. Inside it the cursor becomes a pen and a radial
        /// opacity mask is applied; outside it the mask is removed.
        /// </summary>
        private void img_MouseMove(object sender, MouseEventArgs e)
        {
            Image img = (Image)sender;
            Point mouse = e.GetPosition(img);

            double top = Canvas.GetTop(img);
            double left = Canvas.GetLeft(img);


            if (mouse.X > 10 && mouse.X < 95 && mouse.Y > 25 && mouse.Y < 120)
            {
                img.Cursor = System.Windows.Input.Cursors.Pen;

                RadialGradientBrush grayOutMove = new RadialGradientBrush();
                grayOutMove.GradientStops.Add(new GradientStop(Color.FromArgb(250, 0, 0, 0), 0.5));
                grayOutMove.GradientStops.Add(new GradientStop(Color.FromArgb(175, 0, 0, 150), 1.2));

                img.OpacityMask = grayOutMove;
            }
            else
            {

                // While the button is held, the cursor is left as it is.
                if (!mouseDown)
                    img.Cursor = System.Windows.Input.Cursors.SizeAll;

                img.OpacityMask = null;
            }
        }

        private void img_MouseLeave(object sender, MouseEventArgs e)
        {
            Image img = (Image)sender;

            img.Cursor = System.Windows.Input.Cursors.Arrow;
        }

        private void image1_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {
        }

        private void image2_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {
        }

       

        private void expander1_Expanded(object sender, RoutedEventArgs e)
        {

        }

        private void image2_MouseDown(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Losing capture or receiving text input ends capture on the icon, so myimg_MouseMove
        /// stops acting for it.
        /// </summary>
        private void myimg_LostMouseCapture(object sender, MouseEventArgs e)
        {
            ((Image)sender).ReleaseMouseCapture();
        }

        private void myimg_TextInput(object sender, TextCompositionEventArgs e)
        {
            ((Image)sender).ReleaseMouseCapture();
        }

        /// <summary>
        /// Ends any drag: the flags and the rubber band are cleared and both highlight frames
        /// hidden, then a pending target in stop is connected.
        /// </summary>
        private void myimg_MouseUp(object sender, MouseButtonEventArgs e)
        {
            move = false;

            ((Image)sender).ReleaseMouseCapture();
            backCanvas.Children.Remove(tempLine);
            // Cleared before drawLineBetweenObject runs, which sets it again when it creates a
            // connection.
            drawed = false;
            mouseDown = false;

            frame.Visibility = System.Windows.Visibility.Hidden;
            frameNO.Visibility = System.Windows.Visibility.Hidden;
            
            // stop is non-null only when the last move ended over an accepting icon; a refused
            // target or empty space leaves it null.
            if (stop != null)
            {
                drawLineBetweenObject();
            }
            
        }

        /// <summary>
        /// Acts only while the icon holds mouse capture, taken in myimg_MouseDown. Positions come
        /// from e.GetPosition(null), relative to the window, and are compared directly with canvas
        /// coordinates.
        /// </summary>
        private void myimg_MouseMove(object sender, MouseEventArgs e)
        {
            if (((Image)sender).IsMouseCaptured)
            {
                 mouseCurrent = e.GetPosition(null);
                 double boundry = mouseCurrent.X - canvasLeft;
                 double height = mouseCurrent.Y - canvasTop;

                if (move)
                {
                    // The net effect places the icon 50 left of and 8 above the pointer: a pointer
                    // at (300, 200) gives left 250 and top 192, whatever canvasLeft held before.
                    boundry -= 50;
                    height -= 8;
                    Image img = (Image)sender;

                    img.SetValue(Canvas.LeftProperty, canvasLeft + boundry);
                    img.SetValue(Canvas.TopProperty, canvasTop + height);

                    //Flytter boksene med bilde i MouseMove

                    foreach (ImgBox val in comboboxes)
                    {
                        if (val.img.Equals(img))
                        {
                            // The paired combo box follows 15 right of and 123 below the icon,
                            // which is (265, 315) in that example.
                            val.cb.SetValue(Canvas.LeftProperty, canvasLeft + boundry + 15);
                            val.cb.SetValue(Canvas.TopProperty, canvasTop + height + 123);
                            break;
                        }
                    }

                    // Saved for the next step, and so that DrawLines reads the new position.
                    canvasLeft = Canvas.GetLeft(img);
                    canvasTop = Canvas.GetTop(img);
                    // A depth of 2 redraws the lines touching this icon, its neighbours and their
                    // neighbours.
                    DrawLines(img, 2);
                }
                else
                {
                    // Connect mode: until a connection is made, tempLine runs from the start
                    // icon's centre to the pointer and the icon under the pointer is tested as a
                    // target.
                    if (!drawed)
                    {
                        canvasLeft = Canvas.GetLeft((Image)sender);
                        canvasTop = Canvas.GetTop((Image)sender);

                        tempLine.X1 = canvasLeft + ((Image)sender).Width / 2;
                        tempLine.X2 = mouseCurrent.X;
                        tempLine.Y1 = canvasTop + ((Image)sender).Height / 2;
                        tempLine.Y2 = mouseCurrent.Y;

                        // Added once per drag; myimg_MouseUp and drawLineBetweenObject take it off
                        // again.
                        if (!backCanvas.Children.Contains(tempLine))
                        {
                            tempLine.Stroke = System.Windows.Media.Brushes.SteelBlue;
                            backCanvas.Children.Insert(1, tempLine);
                        }
                        // Each icon not under the pointer hides both frames and clears stop, so
                        // the outcome is decided by the first icon under the pointer, or by none
                        // if there is no such icon.
                        foreach (var item in backCanvas.Children)
                        {
                            try
                            {
                                if (item.GetType().Equals(this.Alarm.GetType()))
                                {
                                    Image val = (Image)item;

                                    if (!val.Name.Contains("frame"))
                                    {
                                        //Calculate size
                                        double left = Canvas.GetLeft(val);
                                        double widthSize = val.Width + left;

                                        double top = Canvas.GetTop(val);
                                        double heightSize = val.Height + top;

                                        // The bounds test uses the icon's Width and Height and
                                        // excludes every edge.
                                        if ((mouseCurrent.X > left && mouseCurrent.X < widthSize && mouseCurrent.Y > top && mouseCurrent.Y < heightSize))
                                        {
                                            // An icon other than start accepts a connection unless
                                            // it is named Lokasjon or Vær or its Name contains
                                            // "image"; an icon named Dør always accepts. An
                                            // accepting icon gets frame, offset 8 up and 8 left.
                                            if ((!val.Equals(start) && !val.Name.Equals("Lokasjon") && !val.Name.Equals("Vær") && !val.Name.Contains("image")) || val.Name.Equals("Dør"))
                                            {
                                                stop = val;

                                                Canvas.SetTop(frame, Canvas.GetTop(stop) - 8);
                                                Canvas.SetLeft(frame, Canvas.GetLeft(stop) - 8);


                                                frame.Visibility = System.Windows.Visibility.Visible;
                                            }
                                            else if (!val.Equals(start))
                                            {
                                                stop = val;

                                                Canvas.SetTop(frameNO, Canvas.GetTop(stop) - 8);
                                                Canvas.SetLeft(frameNO, Canvas.GetLeft(stop) - 8);


                                                frameNO.Visibility = System.Windows.Visibility.Visible;
                                                // A refused icon shows frameNO and leaves stop null,
                                                // so releasing here makes no connection.
                                                stop = null;
                                            }
                                                // Stops at the first icon under the pointer, even
                                                // the start icon itself, so later icons cannot hide
                                                // the frame just shown.
                                                break;
                                        }
                                        else
                                        {
                                            frame.Visibility = System.Windows.Visibility.Hidden;
                                            frameNO.Visibility = System.Windows.Visibility.Hidden;
                                            stop = null;
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
           
        }

        /// <summary>
        /// Repositions every connection touching the icon and then recurses into the icon at the
        /// other end. count limits the depth, so each step passes one less.
        /// </summary>
        private void DrawLines(Image img, int count)
        {
            cList = connections.getConnections(img);

            
            // These offsets spread several lines on one icon: after each incoming line dx1 and dy2
            // grow by 15, and before each outgoing line dy1 and dx2 grow by 15. The first incoming
            // line ends at top + 50 and the next at top + 65; the first outgoing line starts at
            // top + 65.
            int dy1 = 35;
            int dx1 = 35;
            int dy2 = 50;
            int dx2 = 50;
            int dy = 15;
            int dx = 15;

            foreach (myLine c in cList)
            {
                Line l = c.getLine();
                if ((img).Equals(c.getEnd()))
                {
                    double xEnd = Canvas.GetLeft(img);
                    double yEnd = Canvas.GetTop(img);
                    double xStart = Canvas.GetLeft(c.getStart());
                    double yStart = Canvas.GetTop(c.getStart());

                    // Horizontal placement comes first. When the start icon is more than 100 right
                    // of this one, the line ends 108 right of this icon's left edge; otherwise,
                    // when xStart + xEnd exceeds 100, it ends at the left edge. A start at (400,
                    // 100) and this icon at (100, 100) give the end point (208, 150).
                    if ((xStart - xEnd) > 100)
                    {
                        l.Y2 = yEnd + dy2;
                        l.X2 = xEnd + 50 + 58;
                    }
                    else if (xStart + xEnd > 100)
                    {
                        l.Y2 = yEnd + dy2;
                        l.X2 = xEnd;
                    }

                    // A vertical gap of more than 200 overrides the horizontal choice: a start far
                    // below ends the line at top + 160, a start far above ends it at top, both at
                    // left + dx1.
                    if ((yStart - yEnd) > 200)
                    {
                        l.Y2 = yEnd + 160;
                        l.X2 = xEnd + dx1;
                    }
                    else if ((yEnd - yStart) > 200)
                    {
                        l.Y2 = yEnd;
                        l.X2 = xEnd + dx1;
                    }

                    // May move this line's start point when another connection runs the other way
                    // between the same two icons.
                    isTheLineTheSameWithDiferentDirection(dx, dy, c, l, xStart, yStart, xEnd, yEnd);
                    
                    dx1 += dx;
                    dy2 += dy;
                    c.UpdateText();
                    c.DrawArrow();

                    // Recurses into the other icon with one less depth; at a depth of 0, only this
                    // icon's lines are redrawn.
                    if (count != 0)
                    {
                        DrawLines(c.getStart(), count - 1);
                    }
                }
                else
                    if ((img).Equals(c.getStart()))
                    {
                        // Outgoing lines follow the same rules mirrored, working on the start
                        // point X1, Y1 and using dx2 and dy1.
                        dy1 += dx;
                        dx2 += dy;
                        double xEnd = Canvas.GetLeft(c.getEnd());
                        double yEnd = Canvas.GetTop(c.getEnd());
                        double xStart = Canvas.GetLeft(img);
                        double yStart = Canvas.GetTop(img);

                        // When the start is more than 100 right of the end icon, the line leaves
                        // at this icon's left edge; otherwise, when xStart + xEnd is above 100, it
                        // leaves 108 right of it.
                        if ((xStart - xEnd) > 100)
                        {
                            l.Y1 = yStart + dx2;
                            l.X1 = xStart;
                        }
                        else if (xStart + xEnd > 100)
                        {
                            l.Y1 = yStart + dx2;
                            l.X1 = xStart + 58 + 50;
                        }

                        // Vertical override: an end far above starts the line at top, an end far
                        // below starts it at top + 160, both at left + dy1.
                        if ((yStart - yEnd) > 200)
                        {
                            l.Y1 = yStart;
                            l.X1 = xStart + dy1;
                        }
                        else if ((yEnd - yStart) > 200)
                        {
                            l.Y1 = yStart + 160;
                            l.X1 = xStart + dy1;
                        }
                        isTheLineTheSameWithDiferentDirection(dx, dy, c, l, xStart, yStart, xEnd, yEnd);

                        c.UpdateText();
                        c.DrawArrow();

                        if (count != 0)
                        {
                            DrawLines(c.getEnd(), --count);
                        }
                    }
            }
        }

        /// <summary>
        /// Looks among the end icon's connections for one running back from end to start. For the
        /// first such pair, while either icon is captured or drawed is false, it moves l's start
        /// point by 15 so the two lines do not lie on top of each other, then sets
        /// hasHandeledSameDirection on c.
        /// </summary>
        private void isTheLineTheSameWithDiferentDirection(int dy, int dx, myLine c, Line l, double xStart, double yStart, double xEnd, double yEnd)
        {
            foreach (myLine tempLine in connections.getConnections(c.getEnd()))
            {
                if (tempLine.getStart().Equals(c.getEnd()) && tempLine.getEnd().Equals(c.getStart()))
                {
                    if ((c.getStart().IsMouseCaptured || c.getEnd().IsMouseCaptured || !drawed))
                    {
                        // The horizontal shift applies only when X1, Y1 lies within xStart - 5 to
                        // xStart + 150 and yStart - 5 to yStart + 120.
                        if (((xStart - xEnd) > 100) && l.X1 > xStart - 5 && l.X1 < xStart + 150 && l.Y1 > yStart - 5 && l.Y1 < yStart + 120)
                        {
                            l.Y1 += dy;
                        }
                        else if ((xStart + xEnd) > 100 && l.X1 > xStart - 5 && l.X1 < xStart + 150 && l.Y1 > yStart - 5 && l.Y1 < yStart + 120)
                        {
                            l.Y1 -= dy;
                        }

                        // Vertical gaps over 200 also move the start point sideways: a start below
                        // the end adds 15 to both X1 and Y1, and an end below the start takes 15
                        // from X1.
                        if ((yStart - yEnd) > 200)
                        {
                            l.X1 += dx;
                            l.Y1 += dy;
                        }
                        else if ((yEnd - yStart) > 200)
                        {
                            l.X1 -= dx;
                        }
                        c.hasHandeledSameDirection = true;
                        break;
                    }
                }
            }
        }

        private void drawLineBetweenObject()
        {
            // Needs two different icons; a press and release on the same icon, or with no target,
            // creates nothing.
            if (start != null && start != stop && stop != null)
            {
                // The new myLine gets the shared combo-box list and subscribes to every box in it.
                myLine l = new myLine(backCanvas, comboboxes);
                l.setStart(start);
                l.setEnd(stop);
                // Cleared here so the next drag starts without a target.
                stop = null;

               
                backCanvas.Children.Remove(tempLine);
                
                // addLine creates the visual line, selects the new connection and gives the line
                // its endpoint positions.
                connections.addLine(l);
                l.hasHandeledSameDirection = false;
                // Re-routes the lines around the start icon, recursing five levels deep.
                DrawLines(start, 5);
                DrawLines(stop, 5);
                // Stops further rubber-banding until the next release clears it.
                drawed = true;
           }
        }

        /// <summary>
        /// Records the pressed icon as start, then picks the mode from where the press fell
        /// relative to the icon's canvas position.
        /// </summary>
        private void myimg_MouseDown(object sender, MouseButtonEventArgs e)
        {
            start = (Image)sender;

            // A press less than 25 or more than 120 below the icon's top, or less than 10 or more
            // than 95 right of its left edge, sets move; inside that region the drag draws a
            // connection. For an icon at (100, 100), a press at (150, 110) is 10 down and so moves
            // the icon, while a press at (150, 160) is 50 right and 60 down and so connects.
            mouseClick = e.GetPosition(null);

            mouseDown = true;
            canvasLeft = Canvas.GetLeft((Image)sender);
            canvasTop = Canvas.GetTop((Image)sender);

            // Finner ut hvor nøyaktig musen har klikket på den klikkbare bildet slik at hvis den er inne i øvre del av bildet hvor det skal være mulig å klikke på så blir ikke boolean verdien satt
            if (Math.Abs(mouseClick.Y - canvasTop) < 25 || Math.Abs(mouseClick.Y - canvasTop) > 120)
                hight = true;
            else
                hight = false;

            if (mouseClick.X - canvasLeft < 10 || mouseClick.X - canvasLeft > 95)
                width = true;
            else
                width = false;

            // move is never set false here; myimg_MouseUp resets it, so each press starts from
            // false.
            if (width || hight)
            {
                move = true;
            }

            ((Image)sender).CaptureMouse();
        }

        private void vekkerklokke_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {

        }

        private void comboBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void image1_ImageFailed_1(object sender, ExceptionRoutedEventArgs e)
        {

        }


        /// <summary>
        /// A single simulator window is reused until it is closed. Each connection is reached from
        /// both its icons, and is added as a rule only from its start icon.
        /// </summary>
        private void button2_Click(object sender, RoutedEventArgs e)
        {
            //Start Simulering


            if(SimWin == null)
            {
                // Closed sets SimWin back to null, so a later click builds a new window.
                SimWin = new Simulator();
                SimWin.Closed+= new System.EventHandler(SimWin_Closed);
            }



            List<myLine> tempLine;
            

            foreach (ImgBox i in comboboxes)
            {

                tempLine = connections.getConnections(i.img);

                foreach (myLine myL in tempLine)
                {
                    // Each connection turns up for both of its icons; only the pass for its start
                    // icon adds it, so each connection becomes one rule.
                    if (!myL.getStart().Equals(i.img))
                        continue;
                    // The trigger and action come from the choices stored through the combo boxes.
                    // The names come from the ImgBox entries, whose nameEnum is set only when a
                    // connection touching that icon has been selected.
                    Common.Rules rule = new Common.Rules();
                    rule.actionToReciver = myL.triggerActEnd;
                    rule.trigger = myL.triggerActStart;
                    rule.name = myL.getStartNameEnum();
                    rule.eventReceiver = myL.getEndNameEnum();

                    SimWin.addRule(rule);
                }
            }
            SimWin.Activate();
            SimWin.IsEnabled = true;
            // ShowDialog blocks this handler until the simulator closes.
            SimWin.ShowDialog();
        }

        void SimWin_Closed(object sender, EventArgs e)
        {
            SimWin = null;
        }

        /// <summary>
        /// Removes the selected connection from the list and from the canvas, as the Delete key
        /// does.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            if (myLine.selected != null)
            {
                connections.removeLine(myLine.selected);
                myLine.selected.deleteLine();
            }
        }
    }
}
