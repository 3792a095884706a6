/*
 * Shows the user's compositions in a list where they can be removed, handed to edit listeners or
 * run in the simulator. The observable collection is the list's item source, so adding or removing
 * a composition updates the view directly. The simulate button turns every composition into a
 * Rules object for a modal Simulator window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
namespace Common
{
    /// <summary>
    /// Interaction logic for ViewList.xaml
    /// </summary>
    public partial class ViewList : UserControl
    {
        private ObservableCollection<CompoData> _Compositions = new ObservableCollection<CompoData>();

        public ObservableCollection<CompoData> Composition
        {
            get 
            {
                return _Compositions;
            }
        }


        /// <summary>
        /// Contains compares references, because CompoData does not override Equals. Re-adding the
        /// same object therefore moves it to the end instead of listing it twice.
        /// </summary>
        public void addComposistion(CompoData cd)
        {
           
            if (_Compositions.Contains(cd))
            {
                _Compositions.Remove(cd);
            }
            
            _Compositions.Add(cd);
            _Compositions.Reverse();
            listView1.SelectedItem = cd;
            listView1.Focus();
           
        }
        private List<IEdit> editListners;
        

        public ViewList()
        {
            InitializeComponent();
            this.listView1.ItemsSource = _Compositions;
            // Stays disabled until the first selection change enables it.
            this.button1.IsEnabled = false;
            
        }
        

        private void listView1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.button1.IsEnabled = true;
            this.editButton.IsEnabled = true;
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            
            // With nothing selected, the cast yields null and Remove finds no match, so the list
            // is left unchanged.
            this._Compositions.Remove((CompoData)this.listView1.SelectedItem);
        }
        private Simulator SimWin;
        private void button2_Click(object sender, RoutedEventArgs e)
        {
            if (SimWin == null) {
                SimWin = new Simulator();
                // Closed clears the field, so each click after the dialog closes builds and fills
                // a new window.
                SimWin.Closed += new EventHandler(SimWin_Closed);
            }
            
            foreach (CompoData q in this._Compositions)
            {
                // The start element supplies the sender and its trigger, and the stop element
                // supplies the receiver and its action. Both elements must be non-null.
                Rules r = new Rules();
                r.name = q.StartMle.nameEnum;
                r.eventReceiver = q.StopMle.nameEnum;
                r.trigger = q.StartMle.triggerAct;
                r.actionToReciver = q.StopMle.triggerAct;
                SimWin.addRule(r);
            }
            
            
                SimWin.Activate();
                SimWin.IsEnabled = true;
                SimWin.ShowDialog();
            
        }

        void SimWin_Closed(object sender, EventArgs e)
        {
            SimWin = null;
        }

        private void editButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.listView1.SelectedItem == null) return;
            // Stays off until the selection changes again, which re-enables it.
            this.editButton.IsEnabled = false;
            if (editListners != null)
            {
                foreach (IEdit q in editListners)
                {
                    q.SetEdit((CompoData)this.listView1.SelectedItem);  
                }
            }
             
            
        }


       public void addEditListner(IEdit listner)
        {
            if (editListners == null)
            {
                editListners = new List<IEdit>();
            }
            editListners.Add(listner);
        }
    }
}
