/*
 * Represents one connection between two icons. It keeps the start and end Image, the visual Line
 * that Connectors.addLine hands over through setLine, two arrow-head Lines, a text label, and the
 * icon and combo-box list shared with the window. The static selected holds the one selected
 * connection; selecting a connection fills the start icon's combo box with triggers and the end
 * icon's with actions from nameStatesController. Choices made in those boxes are written to the
 * LineState for the line and shown on the label. setStart and setEnd come first, then setLine,
 * since most methods read line; deleteLine takes everything off the canvas.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Input;
using Common;
using static Common.nameUnits;
using System.Windows.Threading;
namespace MasterWPF
{
    class myLine
    {
        private Image start, end;
        private Line line;
        /// <summary>
        /// Shared by all connections; at most one is selected at a time, and every connection's
        /// combo-box handler checks against it.
        /// </summary>
        public static myLine selected;
        /// <summary>
        /// Gets the same mouse handlers as the line, so releasing the mouse on the label also
        /// selects the connection.
        /// </summary>
        private Label textLabel;
        private Canvas backCanvas;
        /// <summary>
        /// The two strokes of the arrow head, created by the first DrawArrow call and null after
        /// deleteLine.
        /// </summary>
        public Line arrow1, arrow2;
        private List<ImgBox> comboboxes;
        /// <summary>
        /// True while selectionCangedToThis refills and preselects the boxes, so the
        /// SelectionChanged events this raises are not stored as choices.
        /// </summary>
        private bool ignoreChange = false;
        
        /// <summary>
        /// Placeholder items appended to every box; while one is selected, nothing is stored for
        /// that side.
        /// </summary>
        private string setHendelse, settAksjon;
        public bool hasHandeledSameDirection { get; set; }
        /// <summary>
        /// Both trigger properties read the LineState that getLineState returns for line, the same
        /// record cb_SelectionChanged writes; selectionCangedToThis treats null as nothing chosen
        /// yet.
        /// </summary>
        public String triggerActStart
        {
            get
            {
                return LineState.getLineState(line).triggerActStart;
            }
        }
        public String triggerActEnd
        {
            get
            {
                return LineState.getLineState(line).triggerActEnd;
            }
        }


        /// <summary>
        /// Subscribes to every combo box, so each connection hears every selection change and
        /// cb_SelectionChanged filters down to the selected one.
        /// </summary>
        public myLine(Canvas backCanvas,List<ImgBox> comboboxes )
        {
            this.backCanvas = backCanvas;
            this.comboboxes = comboboxes;
            textLabel = new Label();
            textLabel.MouseEnter += line_MouseEnter;
            textLabel.MouseLeave += line_MouseLeave;
            textLabel.MouseDown += line_MouseDown;
            textLabel.MouseUp += line_MouseUp;
            settAksjon = "Sett aksjon";
            setHendelse = "Sett hendelse";
            foreach (ImgBox c in comboboxes)
            {
                c.cb.SelectionChanged += cb_SelectionChanged;
            }
        }
        /// <summary>
        /// Both lookups go through FindEnumName and so return the nameEnum stored on that icon's
        /// ImgBox.
        /// </summary>
        public UnitName getStartNameEnum()
        {
            return FindEnumName(start);

        }

        public UnitName getEndNameEnum()
        {
            return FindEnumName(end);
        }

        /// <summary>
        /// Returns UnitName.dørklokke when no ImgBox holds the image, including when start or end has
        /// not been set.
        /// </summary>
        private UnitName FindEnumName(Image img)
        {
            foreach (ImgBox c in comboboxes)
            {
                if (c.img.Equals(img))
                {
                    return c.nameEnum;
                }
            }
            return UnitName.dørklokke;
        }

        /// <summary>
        /// Stores the user's choice from either end's box. Only the selected connection reacts, and
        /// not while ignoreChange is set.
        /// </summary>
        private void cb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox from = (ComboBox)sender;
            ComboBox to = null;
            if (Equals(myLine.selected) && !ignoreChange)
            {
                LineState l = LineState.getLineState(myLine.selected.line);
                

                if (from.SelectedItem != null)
                {

                    // Whichever box changed, from ends up as the start icon's box and to as the
                    // end icon's, so the trigger is always read from the start side.
                    if (!findImgBox(from).img.Equals(start)) //line end
                    {
                        to = findComboBox(start);
                        ComboBox temp = from;
                        from = to;
                        to = temp;

                    }
                    else //line start
                    {
                        to = findComboBox(end);
                    }

                    // Nothing is stored until both boxes have a selection, and a placeholder on
                    // one side leaves the stored value for that side unchanged.
                    if (to.SelectedItem!=null && from.SelectedItem!= null)
                    {
                        if (!from.SelectedItem.ToString().Equals(setHendelse))
                        {
                           l.triggerActStart = from.SelectedItem.ToString();
                        }
                        if (!to.SelectedItem.ToString().Equals(settAksjon))
                        {
                           l.triggerActEnd = to.SelectedItem.ToString();
                        }
                        // With a placeholder on either side, the label shows both names followed
                        // by question marks; otherwise it shows the start name, trigger, a colon,
                        // the end name and the action.
                        if (from.SelectedItem.ToString().Equals(setHendelse) || to.SelectedItem.ToString().Equals(settAksjon))
                        {
                            setText(start.Name + " ?: " + end.Name + " ?");
                        }
                        else
                        {
                            setText(start.Name + " " + l.triggerActStart + " : " + end.Name  + " "+ l.triggerActEnd);
                        }

                    }

                }
                
            }
        }

        /// <summary>
        /// Returns the first box paired with img, or null when none is.
        /// </summary>
        private ComboBox findComboBox(Image img)
        {
            foreach (ImgBox c in comboboxes)
            {
                if (c.img.Equals(img))
                {
                    return c.cb;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the entry holding cb, or null when none does.
        /// </summary>
        private ImgBox findImgBox(ComboBox cb)
        {
            foreach (ImgBox c in comboboxes)
            {
                if (c.cb.Equals(cb))
                {
                    return c;
                }
            }
            return null;
        }

        public void setStart(Image start)
        {
            this.start = start;
        }
        public void setEnd(Image end)
        {
            this.end = end;
        }
        public Image getStart()
        {
            return start;
        }
        public Image getEnd()
        {
            return end;
        }

        /// <summary>
        /// Must run before DrawArrow, selection or the text methods, since they all read line.
        /// </summary>
        public void setLine(Line line)
        {
            // A LineState is created for the line here; triggerActStart and triggerActEnd later
            // look one up by this line.
            LineState l = new LineState();
            l.line = line;
            this.line = line;

            this.line.MouseDown += line_MouseDown;
            this.line.MouseUp += line_MouseUp;
            this.line.MouseEnter += line_MouseEnter;
            this.line.MouseLeave += line_MouseLeave;
            this.line.StrokeThickness = 7;
            this.line.StrokeEndLineCap = PenLineCap.Triangle;
            // Creates the arrow strokes, which selectionCangedToThis reads, so this order matters.
            DrawArrow();
            // A new connection becomes the selected one at once, which fills both end boxes.
            selectionCangedToThis();
        }

        /// <summary>
        /// Reverts to gray at width 5 when nothing is selected or another connection is; the
        /// selected connection keeps its highlight.
        /// </summary>
        private void line_MouseLeave(object sender, MouseEventArgs e)
        {
            if (selected == null && line!=null)
            {
                    line.Cursor = Cursors.Arrow;
                    line.Stroke = System.Windows.Media.Brushes.Gray;
                    line.StrokeThickness = 5;
            }
            else if (selected != null) { 
            
                if (!selected.Equals(this)) //if not selected
                {
                    line.Cursor = Cursors.Arrow;
                    line.Stroke = System.Windows.Media.Brushes.Gray;
                    line.StrokeThickness = 5;
                }
            }
        }

        /// <summary>
        /// The hover highlight applies to any connection, selected or not.
        /// </summary>
        private void line_MouseEnter(object sender, MouseEventArgs e)
        {
            line.Cursor = Cursors.Hand;
            textLabel.Cursor = Cursors.Hand;
            line.Stroke = System.Windows.Media.Brushes.DodgerBlue;
            line.StrokeThickness = 6;
        }

        private void line_MouseUp(object sender, MouseButtonEventArgs e)
        {
            selectionCangedToThis();
        }

        /// <summary>
        /// Un-highlights the previous selection and hides its end boxes, then highlights this
        /// connection and refills its end boxes: the end icon's with actions and the start icon's
        /// with triggers, each then set to the stored choice if there is one.
        /// </summary>
        private void selectionCangedToThis()
        {
            // Also runs when this connection was already selected; it is reset and then
            // highlighted again.
            if (selected != null) //reset last one
            {
                selected.getLine().StrokeThickness = 6;
                selected.getLine().Stroke = System.Windows.Media.Brushes.Gray;

                selected.arrow1.Stroke = System.Windows.Media.Brushes.Gray;
                selected.arrow1.StrokeThickness = 6;
                selected.arrow2.Stroke = System.Windows.Media.Brushes.Gray;
                selected.arrow2.StrokeThickness = 6;

                selected.textLabel.Background = System.Windows.Media.Brushes.Gray;
                foreach (ImgBox c in comboboxes)
                {
                    if (c.img.Equals(selected.getEnd()) || c.img.Equals(selected.getStart()))
                    {
                        c.cb.Visibility = System.Windows.Visibility.Hidden;
                    }
                }
            }
            // From here on selected is this connection, which cb_SelectionChanged checks against.
            selected = this;
            selected.getLine().Stroke = System.Windows.Media.Brushes.SteelBlue;
            selected.getLine().StrokeThickness = 8;

            selected.arrow1.Stroke = System.Windows.Media.Brushes.SteelBlue;
            selected.arrow1.StrokeThickness = 8;
            selected.arrow2.Stroke = System.Windows.Media.Brushes.SteelBlue;
            selected.arrow2.StrokeThickness = 8;

            selected.textLabel.Background = System.Windows.Media.Brushes.SteelBlue;
            foreach (ImgBox c in comboboxes)
            {
                if (c.img.Equals(end)) //action in end is shown in box
                {
                    // Set before FindStates, which selects the placeholder, and before the stored
                    // value is selected, so neither change is written back.
                    ignoreChange = true;
                    FindStates(c.cb, c.img.Name, false, c);
                    
                    if (triggerActEnd != null) // already set
                    {
                        c.cb.SelectedItem = triggerActEnd;
                    }
                }
                else if (c.img.Equals(start)) //trigger in start is shown in box
                {
                    ignoreChange = true;
                    FindStates(c.cb, c.img.Name, true, c);
                    if (triggerActStart != null) //already set
                    {
                        c.cb.SelectedItem = triggerActStart;

                    }
                }
            }
            // Cleared only after all boxes are filled, so later selections by the user are stored.
            ignoreChange = false;
        }

        private void line_MouseDown(object sender, MouseButtonEventArgs e)
        {          
            
        }

        public Line getLine()
        {
            return line;
        }

        /// <summary>
        /// Adds the label on first use, coloured with the line's current stroke, then repositions
        /// it and sets the text.
        /// </summary>
        public void setText(String text)
        {
            if (!backCanvas.Children.Contains(textLabel))
            {
                backCanvas.Children.Add(textLabel);

                textLabel.Background = line.Stroke;
                textLabel.Foreground = Brushes.White;
                
            }

            reDrawText();
            textLabel.Content = text;
        }

        /// <summary>
        /// Places the label beside the line's start point, on the side the line runs away from.
        /// </summary>
        private void reDrawText()
        {
            double y = Math.Abs(line.Y1 - line.Y2);
            double x = Math.Abs(line.X1 - line.X2);

            double diagonal = Math.Sqrt(Math.Pow(y, 2) + Math.Pow(x, 2));
            double temp;

            if (diagonal < y)
            {
                temp = diagonal;
                diagonal = y;
                y = temp;
            }
            else if (diagonal < x)
            {
                temp = diagonal;
                diagonal = x;
                x = temp;
            }
            //Set label position
            if (line.X1 > line.X2)
            {

                // For a line running left, the label's right edge sits 10 left of X1, so X1 = 300
                // with an ActualWidth of 80 gives left 210; otherwise the label's left edge sits
                // 10 right of X1.
                Canvas.SetLeft(textLabel, line.X1 - (textLabel.ActualWidth + 10));
            }
            else
            {
                Canvas.SetLeft(textLabel, line.X1 + 10);
            }

            // For a line running upward, the label sits 20 above Y1; otherwise it sits at Y1.
            if (line.Y1 > line.Y2)
            {
                Canvas.SetTop(textLabel, line.Y1 - 20);

            }
            else
            {
                Canvas.SetTop(textLabel, line.Y1);
            }

        }

        /// <summary>
        /// Repositions the label only; its text stays as it is.
        /// </summary>
        public void UpdateText()
        {
            reDrawText();
        }

        /// <summary>
        /// Both arrow strokes start at the line's end (X2, Y2) and run 20 diagonally away from it
        /// toward the start side. The horizontal choice comes first, then a large vertical gap
        /// overrides it.
        /// </summary>
        public void DrawArrow()
        {

            // The first call creates both strokes with the line's current Stroke.
            if (arrow1 == null)
            {
                arrow1 = new Line();
                arrow2 = new Line();
                arrow1.Stroke = line.Stroke;
                arrow2.Stroke = line.Stroke;
            }

            arrow1.X1 = line.X2;
            arrow1.Y1 = line.Y2;
            arrow2.X1 = line.X2;
            arrow2.Y1 = line.Y2;

            double ax = line.X2;
            double ay = line.Y2;
            double bx = line.X1;
            double by = line.Y1;
            int size = 20;


            // When the start is right of the end, the strokes go to (ax + 20, ay + 20) and (ax +
            // 20, ay - 20) and their start moves 1 right: an end at (100, 100) with a start at
            // (300, 100) gives strokes from (101, 100) to (120, 120) and (120, 80). Otherwise,
            // when ax + bx is positive, the same is mirrored to the left.
            if ((bx - ax) > 0)
            {
                arrow1.Y2 = ay + size;
                arrow1.X2 = ax + size;
                arrow2.Y2 = ay - size;
                arrow2.X2 = ax + size;
                arrow1.X1 += 1;
                arrow2.X1 += 1;
            }
            else if ((bx + ax) > 0) //left
            {
                arrow1.Y2 = ay + size;
                arrow1.X2 = ax - size;
                arrow2.Y2 = ay - size;
                arrow2.X2 = ax - size;
                arrow1.X1 -= 1;
                arrow2.X1 -= 1;
            }

            // A start more than 100 below the end sends both strokes 20 down, one left and one
            // right; an end more than 150 below the start sends both 20 up.
            if ((by - ay) > 100) //over
            {
                arrow1.Y2 = ay + size;
                arrow1.X2 = ax + size;
                arrow2.Y2 = ay + size;
                arrow2.X2 = ax - size;
            }
            else if ((ay - by) > 150) //under
            {
                arrow1.Y2 = ay - size;
                arrow1.X2 = ax + size;
                arrow2.Y2 = ay - size;
                arrow2.X2 = ax - size;
            }



            // Added once; later calls only move the strokes.
            if (!backCanvas.Children.Contains(arrow1))
            {
                backCanvas.Children.Add(arrow1);
                backCanvas.Children.Add(arrow2);
            }

        }

        /// <summary>
        /// Removes all visual parts and clears the global selection, and hides every drop-down, not
        /// only this arrow's; the arrow also stops listening to the drop-downs.
        /// </summary>
        public void deleteLine()
        {
            if (arrow1 != null)
            {
                backCanvas.Children.Remove(arrow1);
                backCanvas.Children.Remove(arrow2);
                arrow1 = null;
                arrow2 = null;
            }
            if (backCanvas.Children.Contains(textLabel))
            {
                backCanvas.Children.Remove(textLabel);
                textLabel = null;
            }
            if (backCanvas.Children.Contains(line))
            {
                backCanvas.Children.Remove(line);
                line = null;
            }
            // With selected cleared, the next selection has no previous connection to reset.
            selected = null;
            foreach (ImgBox c in comboboxes)
            {
                c.cb.Visibility = System.Windows.Visibility.Hidden;
                c.cb.SelectionChanged -= cb_SelectionChanged;
            }
        }

        /// <summary>
        /// Empties cb, sets imgb.nameEnum from the icon's Name, and then fills cb with the unit's
        /// triggers (start true) or actions (start false) from the nameStatesController instance.
        /// It then adds the matching placeholder, selects it and shows the box.
        /// </summary>
        private void FindStates(ComboBox cb, string name, bool start, ImgBox imgb)
        {
            // Removes items one at a time until the box is empty.
            while (cb.Items.Count != 0)
            {
                cb.Items.RemoveAt(0);
            }
            // Most names map to the same UnitName in either role, for example Alarm to
            // vekkerklokke. Vær is mapped only for actions and Lokasjon only for triggers. A name
            // with no match leaves nameEnum as it was, and the lists are read for that value.
            if (name.Equals("Bad") && !start)
            {
                imgb.nameEnum = UnitName.lysBad;
            }
            else if (name.Equals("Stue") && !start)
            {
                imgb.nameEnum = UnitName.lysStue;
            }
            else if (name.Equals("Soverom") && !start)
            {
                imgb.nameEnum = UnitName.lysSov;
            }
            else if (name.Equals("Bad") && start)
            {
                imgb.nameEnum = UnitName.lysBad;
            }
            else if (name.Equals("Stue") && start)
            {
                imgb.nameEnum = UnitName.lysStue;
            }
            else if (name.Equals("Soverom") && start)
            {
                imgb.nameEnum = UnitName.lysSov;
            }

            else if (name.Equals("Fotoramme") && !start)
            {
                imgb.nameEnum = UnitName.ramme;
            }
            else if (name.Equals("Fotoramme") && start)
            {
                imgb.nameEnum = UnitName.ramme;
            }
            else if (name.Equals("Mobil") && !start)
            {
                imgb.nameEnum = UnitName.mobil;
            }
            else if (name.Equals("Mobil") && start)
            {
                imgb.nameEnum = UnitName.mobil;
            }
            else if (name.Equals("Røykvarsler") && !start)
            {
                imgb.nameEnum = UnitName.roykvarsler;
            }
            else if (name.Equals("Innbrudd") && !start)
            {
                imgb.nameEnum = UnitName.innbrudd;
            }
            else if (name.Equals("Røykvarsler") && start)
            {
                imgb.nameEnum = UnitName.roykvarsler;
            }
            else if (name.Equals("Innbrudd") && start)
            {
                imgb.nameEnum = UnitName.innbrudd;
            }
            else if (name.Equals("Vær") && !start)
            {
                imgb.nameEnum = UnitName.var;
            }
            else if (name.Equals("Lokasjon") && start)
            {
                imgb.nameEnum = UnitName.lokasjon;
            }
            else if (name.Equals("Kaffetrakter") && !start)
            {
                imgb.nameEnum = UnitName.kaffetrakter;
            }
            else if (name.Equals("Kaffetrakter") && start)
            {
                imgb.nameEnum = UnitName.kaffetrakter;
            }
            else if (name.Equals("Alarm") && !start)
            {
                imgb.nameEnum = UnitName.vekkerklokke;
            }
            else if (name.Equals("Alarm") && start)
            {
                imgb.nameEnum = UnitName.vekkerklokke;
            }
            else if (name.Equals("TV") && !start)
            {
                imgb.nameEnum = UnitName.tv;
            }
            else if (name.Equals("TV") && start)
            {
                imgb.nameEnum = UnitName.tv;
            }
            else if (name.Equals("Dør") && !start)
            {
                imgb.nameEnum = UnitName.dørklokke;
            }
            else if (name.Equals("Dør") && start)
            {
                imgb.nameEnum = UnitName.dørklokke;
            }

            if (start) //line is trigger
            {
                foreach (String s in nameStatesController.getInstance().getTrigger(imgb.nameEnum))
                {
                    cb.Items.Add(s);
                }
                cb.Items.Add(setHendelse);
                // Selecting the placeholder raises SelectionChanged; callers set ignoreChange
                // first, so this is not stored.
                cb.SelectedItem = setHendelse;
            }
            else //line is action
            {
                foreach (String s in nameStatesController.getInstance().getAction(imgb.nameEnum))
                {
                    cb.Items.Add(s);
                }
                cb.Items.Add(settAksjon);
                cb.SelectedItem = settAksjon;
            }
            // The box is shown on every call and hidden again when another connection is selected
            // or a connection is deleted.
            cb.Background = Brushes.White;
            cb.Visibility = System.Windows.Visibility.Visible;

        }
        /// <summary>
        /// This lowercase toString is an ordinary method, not an override of ToString, so
        /// converting a myLine to a string does not call it.
        /// </summary>
        public String toString()
        {
            return "Linjen starter i: " + start.Name + " slutter i: " + end.Name;
        }



    }
}
