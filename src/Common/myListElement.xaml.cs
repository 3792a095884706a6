/*
 * A list element that pairs an image with a text label and can be tied to a unit, a state list and
 * a trigger action text. nameStatesController supplies the unit's display name. ViewList later
 * reads nameEnum and triggerAct from the start and stop elements to build rules.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Common
{
    public partial class myListElement : UserControl
    {
        private string text;
        private nameUnits.UnitName unitName;

        public nameUnits.UnitName nameEnum
        {
            get { return unitName; }
            set { unitName = value; }
        }
        private string myName;
        private List<string> myState;
        private bool isSelected = false;
        private string actionTrgger;

        /// <summary>
        /// No unit is given, so nameEnum stays at var and name stays null.
        /// </summary>
        public myListElement(ImageSource imagesrc,string text)
        {
            InitializeComponent();
            
            this.text = text;
            this.image1.Source = imagesrc;
            this.image1.Stretch = Stretch.Fill;
            this.textLabel.AppendText(text);
        }

        /// <summary>
        /// Both the shown text and name come from the unit's display name. The state list reference
        /// is stored as given.
        /// </summary>
        public myListElement(ImageSource imagesrc, nameUnits.UnitName name, List<string> state)
        {
            InitializeComponent();
            nameEnum = name;
            text = nameStatesController.getInstance().getNameofUnit(name);
            this.myState = state;
            myName = nameStatesController.getInstance().getNameofUnit(name);
            this.image1.Source = imagesrc;
            this.image1.Stretch = Stretch.Fill;
            this.textLabel.AppendText(text);
        }
        /// <summary>
        /// The caller's text is shown, while name still holds the unit's display name.
        /// </summary>
        public myListElement(ImageSource imagesrc, nameUnits.UnitName name, string text)
        {
            InitializeComponent();
            nameEnum = name;
            this.text = text;
            myName = nameStatesController.getInstance().getNameofUnit(name);
            this.image1.Source = imagesrc;
            this.image1.Stretch = Stretch.Fill;
            this.textLabel.AppendText(text);
        }

        /// <summary>
        /// Skips InitializeComponent, so the image and text box are never created, and
        /// getImageSource throws on such an instance.
        /// </summary>
        public myListElement()
        {
            
        }

        #region Amethods
        public bool selected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                this.isSelected = value;
            }
        }


        public ImageSource getImageSource()
        {
            return image1.Source;
        }

        public string getText()
        {
            return text;
        }

        public string name
        {
            get { return myName; }
        }

        public List<string> state
        {
            get { return myState; }
        }

        public Image img
        {
            get { return image1; }
        }

        public RichTextBox textLabel
        {
            get { return textLabel1; }
        }

        public string triggerAct
        {
            get { return this.actionTrgger; }
            set { this.actionTrgger = value; }
        }
        #endregion


        private void textLabel_TextChanged(object sender, TextChangedEventArgs e)
        {

        }
        /// <summary>
        /// Returns the text given or derived at construction, not the current contents of the rich
        /// text box.
        /// </summary>
        public override string ToString()
        {
            return text;
        }
    }
}
