/*
 * Lets the user drag picture pieces from a toolbox canvas onto a drawing canvas, snap them into
 * pairs and turn each pair into a rule for a simulator window. A mouse down captures the pointer,
 * and each captured mouse move drags the image. Once a toolbox image passes x 223 it returns home,
 * and a copy with its own combo box is placed on the drawing canvas; the drag then carries on with
 * the copy. On the drawing canvas, moveAdrawingImg makes the piece follow the pointer, snaps it to
 * a free partner or breaks an existing pair. ImageInfo's static list ties each image to its combo
 * box, home position and partner, and the simulate button reads pairs from it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Input;
using System.Collections.Generic;
using System.Windows.Media.Effects;
using static Common.nameUnits;
using Common;


namespace jigsawTest
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : System.Windows.Window
    {
        
        /// <summary>
        /// Placeholder entries added last to each combo box and selected by default; FindStates
        /// resets them before use.
        /// </summary>
        string settAksjon = "Sett aksjon";
        string setHendelse = "Sett hendelse";
        /// <summary>
        /// Set on mouse down and cleared only on mouse up; toolbox images move only while it is
        /// true.
        /// </summary>
        private bool move = false;
        private bool moved = false;
        Point mouseCurrent;
        /// <summary>
        /// Last known canvas position of the dragged image, read back after every move and reset to
        /// 0 on mouse up; offsets in the move handlers are measured from it.
        /// </summary>
        double canvasLeft = 0;
        double canvasTop=0;
        /// <summary>
        /// One shadow effect instance shared by every toolbox image and every copy.
        /// </summary>
        System.Windows.Media.Effects.DropShadowBitmapEffect droppshadow;
        /// <summary>
        /// Working ImageInfo, reassigned by each lookup; it also serves as the instance through
        /// which getImageInfo is called.
        /// </summary>
        ImageInfo imi;
        /// <summary>
        /// Kept between clicks only until the dialog closes, when simWin_Closed clears it.
        /// </summary>
        Simulator simWin;
       


        public Window1()
        {
            
            InitializeComponent();
            droppshadow = new System.Windows.Media.Effects.DropShadowBitmapEffect();
            
            // Throwaway instance used only for its type, so only children whose exact type is
            // Image get handlers.
            Image i = new Image();
            foreach (UIElement c in ToolCanvas.Children)
            {
                if (!c.GetType().Equals(i.GetType()))
                    continue;
                i = (Image)c;
                i.PreviewMouseDown += new MouseButtonEventHandler(img_PreviewMouseDown);
                i.PreviewMouseMove += new MouseEventHandler(img_PreviewMouseMove);
                i.PreviewMouseUp += new MouseButtonEventHandler(img_PreviewMouseUp);
                i.TextInput += new TextCompositionEventHandler(img_TextInput);
                i.LostMouseCapture += new MouseEventHandler(img_LostMouseCapture);
                i.MouseLeave += new MouseEventHandler(img_MouseLeave);
                i.MouseMove += new MouseEventHandler(img_MouseMove);
                i.BitmapEffect = droppshadow;
                // Each toolbox image gets a registered ImageInfo; the img setter records its
                // current canvas position as the home spot that createDrawingImg restores.
                imi = new ImageInfo();
                imi.img = i;
               
            }
            
        }
        private void img_MouseMove(object sender, MouseEventArgs e)
        {
          
            Image img1=(Image)sender;

            // An opacity mask uses only alpha: 250 at half radius fading toward 175 at 1.2. At the
            // edge (offset 1.0) this interpolates to about 196, so the rim dims slightly on hover.
            System.Windows.Media.RadialGradientBrush opacityFader = new 
                System.Windows.Media.RadialGradientBrush();
            opacityFader.GradientStops.Add(new System.Windows.Media.GradientStop(
    System.Windows.Media.Color.FromArgb(250, 0, 0, 0), 0.5));
            opacityFader.GradientStops.Add(new System.Windows.Media.GradientStop(
    System.Windows.Media.Color.FromArgb(175, 0, 150, 0), 1.2));
            img1.OpacityMask  = opacityFader;
            img1.Cursor = System.Windows.Input.Cursors.SizeAll;
            
        }
        private void img_MouseLeave(object sender, MouseEventArgs e)
        {
            
            Image img1 = (Image)sender;
            img1.Cursor = System.Windows.Input.Cursors.Arrow;
            img1.OpacityMask = null;
        }
        private void img_LostMouseCapture(object sender, MouseEventArgs e)
        {
            // this handler is called when you need to release capture 
            Image senderImage = (Image)sender;
            senderImage.ReleaseMouseCapture();
        }
        private void img_TextInput(object sender, TextCompositionEventArgs e)
        {
            // this handler is called when you need to release capture 
            Image senderImage = (Image)sender;
            // Capture ends but move stays true, so only mouse up ends a toolbox drag.
            senderImage.ReleaseMouseCapture();
        }
        private void img_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            move = false;
            // this handler is called when you need to release capture
            Image senderImage = (Image)sender;
            senderImage.ReleaseMouseCapture();
            // Zeroing these makes the next drag start from origin values rather than the last
            // drag's position.
            canvasTop=0;
            canvasLeft = 0;
        }
        /// <summary>
        /// Runs only while the sender holds mouse capture. Toolbox images move directly, while
        /// drawing-canvas images go through moveAdrawingImg; the image's position is then stored
        /// for the next call.
        /// </summary>
        private void img_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            double Top;
            double Left;
            if(((Image)sender).IsMouseCaptured)
            { 
            // Position relative to the window; subtracting the stored canvas position gives the
            // pointer's offset from the image's last position, used by moveAdrawingImg.
            mouseCurrent = e.GetPosition(null);
            Left = mouseCurrent.X - canvasLeft;
            Top= mouseCurrent.Y- canvasTop;
            Image img = (Image)sender;
            if (move && ToolCanvas.Children.Contains(img))
            {
                // Offsets are now relative to the image itself. With canvasLeft 100 and the
                // pointer 50 in, the new left is 100 + 20 = 120, which puts the pointer 30 from
                // the image's left edge, and the same holds for the top.
                Left = e.GetPosition(img).X;
                Top = e.GetPosition(img).Y;
                //SetTop and left fra midtpunktet
                img.SetValue(Canvas.LeftProperty, canvasLeft + (Left - 30));
                img.SetValue(Canvas.TopProperty, canvasTop + (Top - 30));
                if ((canvasLeft) > 223)
                {
                    createDrawingImg(e, img);
                }
                                       
            }
            else if (DrawCanvas.Children.Contains(img))
            {
                // Returns null when the piece was dragged back over the toolbox and removed.
                img = moveAdrawingImg(Left, Top, img);
                
            }
            // Skipped after a removal, leaving canvasLeft at the 0 set there.
            if (img!=null)
            {
                canvasLeft = Canvas.GetLeft(img);
                canvasTop = Canvas.GetTop(img);
            }
            }
        }
        /// <summary>
        /// Works in three cases: a snapped piece stays put until the pointer leaves a box, a free
        /// piece snaps to the first eligible partner, and otherwise the piece follows the pointer.
        /// It returns the image, or null once the piece is removed.
        /// </summary>
        private Image moveAdrawingImg(double Left, double Top,Image img)
        {
            imi = imi.getImageInfo(img);
                        
            if (imi.connected)
            {
                // Left and Top are the pointer's offset from the image's stored position. Offset
                // 300,60 keeps the pair, but 360 breaks both sides, and the same call then lets
                // the piece follow the pointer.
                if (Left < 240 || Left > 350 || Top < 0 || Top > 120)
                {
                    moved = false;
                    imi.connected = false;
                    imi.connectedTO.connected = false;
                }
               
            }
            else
            {
                
              // Candidates are images on the drawing canvas that are unpaired and not the dragged
              // one.
              foreach (ImageInfo imi2 in ImageInfo.getImageInfos())
                {
                    
                    if (DrawCanvas.Children.Contains(imi2.img))
                    {
                        if (!imi2.connected && !imi2.img.Equals(imi.img))
                        {
                            // A piece whose source string contains "1" may only pair with one
                            // whose source lacks it, and it snaps to that piece's left side.
                            if (img.Source.ToString().Contains("1") && !imi2.img.Source.ToString().Contains("1"))
                            {
                                    
                                    // The horizontal gap must be between -140 and -30 and the
                                    // vertical gap between -70 and 25 before the piece snaps.
                                    if ((Canvas.GetLeft(img) - Canvas.GetLeft(imi2.img) < -30) && (Canvas.GetLeft(img) - Canvas.GetLeft(imi2.img) > -140) && (Canvas.GetTop(img) - Canvas.GetTop(imi2.img) < 25) && (Canvas.GetTop(img) - Canvas.GetTop(imi2.img) > -70))
                                    {
                                                                                
                                        // Snapped at 100 to the partner's left and level with it.
                                        img.SetValue(Canvas.LeftProperty, Canvas.GetLeft(imi2.img) - 100);
                                        img.SetValue(Canvas.TopProperty, Canvas.GetTop(imi2.img));
                                        // Combo boxes always sit 15 right of and 100 below their
                                        // own image, as they do in FindStates and in free
                                        // movement.
                                        imi.cb.SetValue(Canvas.LeftProperty, Canvas.GetLeft(imi2.img) - 85);
                                        imi.cb.SetValue(Canvas.TopProperty, Canvas.GetTop(imi2.img) + 100);

                                        moved = false;
                                        imi.connected = true;
                                        imi2.connected = true;
                                        imi.connectedTO = imi2;
                                        imi2.connectedTO = imi;
                                         //Hvis det er en mottaker sorterer programmet slik at triggers er under aksjoner
                                        setReciverOnTop(imi);
                                        // Returning here skips the free-move and removal steps, so
                                        // a piece that just snapped cannot be deleted on this
                                        // call.
                                        return img;
                                    }
                            }
                                else
                                {
                                    // Mirror case: a piece without "1" snaps 100 to the right of a
                                    // "1" piece when the gap is between 80 and 130 across and
                                    // within 25 up or down.
                                    if (!img.Source.ToString().Contains("1") && imi2.img.Source.ToString().Contains("1"))
                                    {
                                        if ((Canvas.GetLeft(img) - Canvas.GetLeft(imi2.img) < 130) && (Canvas.GetLeft(img) - Canvas.GetLeft(imi2.img) > 80) && (Canvas.GetTop(img) - Canvas.GetTop(imi2.img) < 25) && (Canvas.GetTop(img) - Canvas.GetTop(imi2.img) > -25))
                                        {
                                            
                                            imi.img.SetValue(Canvas.LeftProperty, Canvas.GetLeft(imi2.img) + 100);
                                            imi.img.SetValue(Canvas.TopProperty, Canvas.GetTop(imi2.img));
                                            imi.cb.SetValue(Canvas.LeftProperty, Canvas.GetLeft(imi2.img) + 115);
                                            imi.cb.SetValue(Canvas.TopProperty, Canvas.GetTop(imi2.img) + 100);

                                            moved = false;
                                            imi.connected = true;
                                            imi2.connected = true;
                                            imi.connectedTO = imi2;
                                            imi2.connectedTO = imi;
                                            //Hvis det er en mottaker sorterer programmet slik at triggers er under aksjoner

                                            setReciverOnTop(imi);
                                            
                                            return img;
                                        }
                                    }
                                
                                }
                        }
                    }
                    
                }
              
            }
            if (!moved &&  !imi.connected)
            { 
                // Since Left is the pointer X minus canvasLeft, this reduces to the window pointer
                // X minus 280 and Y minus 50. A pointer at (400,200) puts the image at (120,150)
                // and its combo box at (135,250).
                img.SetValue(Canvas.LeftProperty, (canvasLeft + (Left - 280)));
                img.SetValue(Canvas.TopProperty, (canvasTop + (Top - 50)));
                // Null once the piece has been removed.
                if (!(imi.cb==null ))
                {
                    imi.cb.SetValue(Canvas.LeftProperty, (canvasLeft + (Left - 265)));
                    imi.cb.SetValue(Canvas.TopProperty, (canvasTop + (Top + 50)));
                }
                }
            else { moved = false; }
            // Dragging a free image back over the toolbox removes it and its combo box from the
            // drawing area; its ImageInfo stays in the shared list. A snapped pair stays.
            if (canvasLeft < -60 && !imi.connected)
            {
                img.ReleaseMouseCapture();
                DrawCanvas.Children.Remove(imi.cb);
                DrawCanvas.Children.Remove(img);
                img = null;
                imi.cb = null;
                canvasLeft = 0;
            }
            return img;
        }
        /// <summary>
        /// Reorders DrawCanvas children, whose order sets drawing order, so the image whose Name
        /// holds "1" sits directly before its partner. The partner therefore draws over it where
        /// they overlap, and the moved combo box goes right after the partner.
        /// </summary>
        private void setReciverOnTop(ImageInfo imi)
        {
            if (imi.img.Name.Contains("1"))
            {
                DrawCanvas.Children.Remove(imi.img);
                DrawCanvas.Children.Remove(imi.cb);
                // After inserting at the partner's old index, the partner moves up one, so the
                // combo box lands two slots on, just past the partner.
                DrawCanvas.Children.Insert(DrawCanvas.Children.IndexOf(imi.connectedTO.img), imi.img);
                DrawCanvas.Children.Insert(DrawCanvas.Children.IndexOf(imi.connectedTO.img) + 1, imi.cb);
            }
            else
            {
                // This branch moves the partner instead, putting it before imi's image with its
                // combo box just after.
                DrawCanvas.Children.Remove(imi.connectedTO.img);
                DrawCanvas.Children.Remove(imi.connectedTO.cb);
                DrawCanvas.Children.Insert(DrawCanvas.Children.IndexOf(imi.img), imi.connectedTO.img);
                DrawCanvas.Children.Insert(DrawCanvas.Children.IndexOf(imi.img) + 1, imi.connectedTO.cb);
            }

            
        }
        /// <summary>
        /// Turns a toolbox drag into a drawing-canvas drag: the toolbox image goes back home, and a
        /// copy with the same source, name and handlers starts 240 left of the toolbox position. It
        /// gets a registered ImageInfo and combo box, takes capture, and the same mouse event is
        /// replayed so the copy jumps under the pointer.
        /// </summary>
        private void createDrawingImg( MouseEventArgs e, Image img)
            {
            img.ReleaseMouseCapture();
            imi = imi.getImageInfo(img);
            
            // Home position recorded when this image's ImageInfo was created in the constructor.
            img.SetValue(Canvas.LeftProperty, imi.left);
            img.SetValue(Canvas.TopProperty, imi.top);
            Image newImg = new Image();
            newImg.PreviewMouseDown += new MouseButtonEventHandler(img_PreviewMouseDown);
            newImg.PreviewMouseMove += new MouseEventHandler(img_PreviewMouseMove);
            newImg.PreviewMouseUp += new MouseButtonEventHandler(img_PreviewMouseUp);
            newImg.TextInput += new TextCompositionEventHandler(img_TextInput);
            newImg.LostMouseCapture += new MouseEventHandler(img_LostMouseCapture);
            newImg.MouseLeave += new MouseEventHandler(img_MouseLeave);
            newImg.MouseMove += new MouseEventHandler(img_MouseMove);
            newImg.BitmapEffect = droppshadow;
            newImg.Source = img.Source;
            newImg.Name = img.Name;
            // Set before imi2.img is assigned so the setter records this spot as the copy's home.
            newImg.SetValue(Canvas.LeftProperty, (canvasLeft - 240));
            newImg.SetValue(Canvas.TopProperty, canvasTop);
            newImg.Height = 130;
            newImg.Stretch = System.Windows.Media.Stretch.Fill;
            newImg.Visibility = System.Windows.Visibility.Visible;
            DrawCanvas.Children.Add(newImg);
            ImageInfo imi2 = new ImageInfo();
            imi2.img = newImg;
            // The combo box is attached before the replayed move, since a move that snaps the copy
            // to a receiver places its combo box too.
            imi2.cb = new ComboBox();
            imi2.cb.SelectionChanged += new SelectionChangedEventHandler(cb_SelectionChanged);
            // Uses the toolbox image's name, so pieces whose name contains "1" get trigger lists
            // and the rest get action lists.
            FindStates(imi2, img.Name);
            newImg.CaptureMouse();
            // The copy is not in ToolCanvas, so this replay goes straight to moveAdrawingImg.
            img_PreviewMouseMove(newImg, e);
            
            }

        private void cb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void img_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            move = true;
            // this is called when you need to capture mouse
            Image senderImage = (Image)sender;
            senderImage.CaptureMouse();
        }
        private void image17_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Maps the piece name to a UnitName; an unmatched name leaves the enum at its default. It
        /// then fills the combo box from the shared nameStatesController and adds it to the drawing
        /// canvas. The start position set here is replaced by the replayed move.
        /// </summary>
        private void FindStates(ImageInfo imi4, string name)
        {
            //bygge EH ComboBoxer
            if (name.Equals("bad"))
                imi4.nameEnum = UnitName.lysBad;
            else if (name.Equals("stue"))
                imi4.nameEnum = UnitName.lysStue;
            else if (name.Equals("soverom"))
                imi4.nameEnum = UnitName.lysSov;
            else if (name.Equals("bad1"))
                imi4.nameEnum = UnitName.lysBad;
            else if (name.Equals("stue1"))
                imi4.nameEnum = UnitName.lysStue;
            else if (name.Equals("soverom1"))
                imi4.nameEnum = UnitName.lysSov;
            else if (name.Equals("ramme"))
                imi4.nameEnum = UnitName.ramme;
            else if (name.Equals("ramme1"))
                imi4.nameEnum = UnitName.ramme;
            else if (name.Equals("mobil"))
                imi4.nameEnum = UnitName.mobil;
            else if (name.Equals("mobil1"))
                imi4.nameEnum = UnitName.mobil;
            else if (name.Equals("roykvarsler"))
                imi4.nameEnum = UnitName.roykvarsler;
            else if (name.Equals("innbruddsalarm"))
                imi4.nameEnum = UnitName.innbrudd;
            else if (name.Equals("roykvarsler1"))
                imi4.nameEnum = UnitName.roykvarsler;
            else if (name.Equals("innbruddsalarm1"))
                imi4.nameEnum = UnitName.innbrudd;
            else if (name.Equals("var1"))
                imi4.nameEnum = UnitName.var;
            else if (name.Equals("lokasjon1"))
                imi4.nameEnum = UnitName.lokasjon;
            else if (name.Equals("kaffetrakter"))
                imi4.nameEnum = UnitName.kaffetrakter;
            else if (name.Equals("kaffetrakter1"))
                imi4.nameEnum = UnitName.kaffetrakter;
            else if (name.Equals("alarm"))
                imi4.nameEnum = UnitName.vekkerklokke;
            else if (name.Equals("alarm1"))
                imi4.nameEnum = UnitName.vekkerklokke;
            else if (name.Equals("tv"))
                imi4.nameEnum = UnitName.tv;
            else if (name.Equals("tv1"))
                imi4.nameEnum = UnitName.tv;
            else if (name.Equals("dor1"))
                imi4.nameEnum = UnitName.dørklokke;
            
            

            // Names containing "1" are event sources, so they get triggers; all others get
            // actions.
            if (name.Contains("1"))
            {
                foreach (String tr in nameStatesController.getInstance().getTrigger(imi4.nameEnum))
                {
                    imi4.cb.Items.Add(tr);
                }   
                setHendelse="Sett hendelse";
                imi4.cb.Items.Add(setHendelse);
                imi4.cb.SelectedItem = setHendelse; 
            }else
            {
                foreach (String action in nameStatesController.getInstance().getAction(imi4.nameEnum))
                {
                    imi4.cb.Items.Add(action);
                }
                settAksjon="Sett aksjon";
                imi4.cb.Items.Add(settAksjon);
                imi4.cb.SelectedItem=settAksjon;
            }
            imi4.cb.Width = 80;
            imi4.cb.Background = System.Windows.Media.Brushes.White;
            imi4.cb.Visibility = System.Windows.Visibility.Visible;
            imi4.cb.SetValue(Canvas.LeftProperty, canvasLeft + 15);
            imi4.cb.SetValue(Canvas.TopProperty, canvasTop + 100);
            DrawCanvas.Children.Add(imi4.cb);
            
        }

        private void bad1_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {

        }

     
        
        /// <summary>
        /// Builds one rule per snapped pair, keyed from the "1"-named side, and shows the simulator
        /// modally. ShowDialog blocks until close, and the Closed handler then clears simWin, so
        /// each click starts a new Simulator.
        /// </summary>
        private void simulerButton_Click(object sender, RoutedEventArgs e)
        {
            if (simWin == null)
            {
                simWin = new Common.Simulator();
                simWin.Closed += new EventHandler(simWin_Closed);
            }  
            foreach (ImageInfo i in ImageInfo.getImageInfos())
            {
                if (i.connected && i.img.Name.Contains("1"))
                {
                    Rules rul = new Rules();
                    rul.name = i.nameEnum;
                    rul.eventReceiver = i.connectedTO.nameEnum;
                    // Selections are read as shown, so a combo box still on its placeholder passes
                    // that text into the rule.
                    rul.trigger = i.cb.SelectedItem.ToString();
                    rul.actionToReciver = i.connectedTO.cb.SelectedItem.ToString();
                    simWin.addRule(rul);         
                }
            }   
            simWin.Activate();
            simWin.IsEnabled = true;
            simWin.ShowDialog();
            }

        void simWin_Closed(object sender, EventArgs e)
        {
            simWin = null;
        }


    }
    /// <summary>
    /// Registry of pieces: every instance joins one static list on construction and is never
    /// removed. Each holds the image, its combo box, its unit, its partner link and the position
    /// captured when the image was assigned.
    /// </summary>
    internal class ImageInfo 
    {
        public System.Windows.Controls.ComboBox cb
        {
            get { return comboBox; }
            set { comboBox = value; }
        }
        /**
         * En konstruktør for klassen, oppretter en ny instanse av listen
         */
        public ImageInfo() //makes new list
        {
            
            if (list == null)
            {
                list = new List<ImageInfo>();
                 }
            // Instances stay listed even after their image leaves the canvas, so lookups and the
            // simulator loop also see removed pieces.
            list.Add(this); 
        }

        public UnitName nameEnum
        {
            get { return unitName; }
            set { unitName = value; }
        }
        public ImageInfo connectedTO
        {
            get { return connectedInfo; }
            set { connectedInfo = value; }
        }
        public bool connected
        {
            get { return isConnected; }
            set { isConnected = value; }
        }

        public double top
        {
            get { return topValue; }
            set { topValue = value; }
        }
        public double left
        {
            get { return leftValue; }
            set { leftValue = value; }
        }
        public Image img
        {
            get
            {
                return image;
            }
            set
            {
                image = value;
                // Reads the image's canvas position at assignment time only; later moves do not
                // update left and top.
                left = Canvas.GetLeft(img);
                top = Canvas.GetTop(img);
            }
        }

        /// <summary>
        /// Linear search of the shared static list, whatever instance it is called on; returns null
        /// if the image was never registered.
        /// </summary>
        public ImageInfo getImageInfo(Image img)
        {
            foreach (ImageInfo i in list)
            {
                if (i.img.Equals(img))
                {
                    return i;
                }
            }
            return null;
        }

        public static List<ImageInfo> getImageInfos()
        {
            return list;
        }

        private static List<ImageInfo> list;
        private Image image;
        private ComboBox comboBox;
        private UnitName unitName;
        private ImageInfo connectedInfo;
        private bool isConnected;
        private double topValue;
        private double leftValue;
    }
}
