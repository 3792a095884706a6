/*
 * A control showing one house unit: its image, its display name, a combo box of actions and an
 * event label. setState fills it from a HouseItemState through nameStatesController. The combo box
 * selection is kept as text for getSelectedItem.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Common
{
    /// <summary>
    /// Interaction logic for HouseItem.xaml
    /// </summary>
    public partial class HouseItem : UserControl
    {
        public delegate void EventSetter(string content);
        public delegate string selectedItem();

        private HouseItemState itemState;
        private string selectedItemName;

        public HouseItemState his
        {
            get
            {
                return this.itemState;
            }
            set
            {
                this.itemState = value;
            }
        }

        public HouseItem()
        {
            InitializeComponent();
        }

        public void setState(HouseItemState his)
        {
            this.his = his;
            this.image1.Source = nameStatesController.getInstance().getImageSource(his.imageFileName);
            nameLabel.Content = nameStatesController.getInstance().getNameofUnit(his.name);
            // Items are appended to whatever the combo box already holds, so calling setState
            // twice lists the actions twice.
            foreach (string q in his.actions)
            {
                this.comboBox1.Items.Add(q);
            }
        }

        public string getSelectedItem()
        {
            // Null before any selection and after the selection is cleared.
            return this.selectedItemName;
        }

        public void setEvent(string e) {
            // Colours the label light green and shows the given text. Nothing in this control
            // resets the colour.
            eventLabel.Background = Brushes.LightGreen;
            eventLabel.Content = e;
        }

        private void image1_ImageFailed(object sender, ExceptionRoutedEventArgs e) {
            
        }

        private void comboBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBox1.SelectedIndex != -1)
            {
                this.selectedItemName = this.comboBox1.SelectedItem.ToString();
            }
            else
            {
                this.selectedItemName = null;
            }
        }
    }
}
