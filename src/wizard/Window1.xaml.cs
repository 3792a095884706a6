/*
 * Runs a wizard that builds a rule from a start unit with a trigger and a stop unit with an
 * action, then saves it. setState moves between five steps by showing one page control and moving
 * the bold SteelBlue highlight to the matching header label. The last step builds or updates a
 * CompoData from the two pages' selections and passes it to savedelements. The start and stop
 * properties are the state the pages share, and setting them refreshes the stop step or the
 * summary. Through IEdit, savedelements can hand back a saved rule. SetEdit loads it into both
 * pages so that the final step writes into that same object.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Common;

namespace wizard
{
    public partial class Window1 : Window , Common.IEdit
    {
        /// <summary>
        /// The rule being built. The final step replaces it with a new CompoData unless SetEdit has
        /// supplied one to edit.
        /// </summary>
        private CompoData cd;
        /// <summary>
        /// The start element, written by StartUnit's Next and by SetEdit, and read by the stop
        /// step's updateStartUnit.
        /// </summary>
        public myListElement start
        {
            get
            {
                return _start;
            }
            set
            {
                // The stop step is refreshed before the new value is stored. setState(STOP)
                // refreshes it again once the value is in place.
                myStopUnit.updateStartUnit();
                _start = value;
            }
        }
        /// <summary>
        /// The stop element, written by StopUnit's Next and by SetEdit.
        /// </summary>
        public myListElement stop
        {
            get
            {
                return _stop;
            }
            set
            {
                _stop = value;
                // The value is stored first so the summary step sees it when notifyFinished runs.
                mySumUP.notifyFinished();
            }
        }

        
        private myListElement _start, _stop;
        /// <summary>
        /// True between SetEdit and the next final step, telling setState(START_SUMUP) to reuse cd
        /// instead of creating a new one.
        /// </summary>
        private bool isEditing;

        public Window1()
        {
            InitializeComponent();

            // This runs before the pages' win properties are set. That works because the WELCOME
            // branch only changes visibility and labels.
            setState(WELCOME);
            myWelcome.win = this;
            myStartUnit.win = this;
            myStopUnit.win = this;
            mySumUP.win = this;
            isEditing = false;
        }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // From this point savedelements may call SetEdit with a saved rule.
            savedelements.addEditListner(this);
        }


        internal const int WELCOME = 1;   //Velkomsttilstand
        internal const int START = 2;    //new state
        internal const int STOP = 3;     //start state done, configure stop
        internal const int STOP_SUMUP = 4;
        internal const int START_SUMUP = 5;
        /// <summary>
        /// Each branch hides the previous page, shows the next one and moves the highlight to its
        /// label. The branches expect the steps in order, because each resets only the neighbouring
        /// labels. A value outside 1 to 5 matches no case and changes nothing.
        /// </summary>
        public void setState(int state)
        {
            //Wizard in this state
            switch (state)
            {
                case WELCOME:
                    myWelcome.Visibility = System.Windows.Visibility.Visible;
                    myStartUnit.Visibility = System.Windows.Visibility.Hidden;
                    label1.FontWeight = FontWeights.ExtraBold;
                    label2.FontWeight = FontWeights.Normal;
                    label1.Background = System.Windows.Media.Brushes.SteelBlue;
                    label2.Background = System.Windows.Media.Brushes.White;
                    label3.Background = System.Windows.Media.Brushes.White;
                    label4.Background = System.Windows.Media.Brushes.White;
                    label5.Background = System.Windows.Media.Brushes.White;
                    break;

                case START:
                    myWelcome.Visibility = System.Windows.Visibility.Hidden;
                    myStartUnit.Visibility = System.Windows.Visibility.Visible;
                    myStopUnit.Visibility = System.Windows.Visibility.Hidden;

                    label1.FontWeight = FontWeights.Normal;
                    label2.FontWeight = FontWeights.ExtraBold;
                    label3.FontWeight = FontWeights.Normal;

                    label2.Background = System.Windows.Media.Brushes.SteelBlue;
                    label3.Background = System.Windows.Media.Brushes.White;
                    label4.Background = System.Windows.Media.Brushes.White;
                    label5.Background = System.Windows.Media.Brushes.White;
                    break;

                case STOP:
                    myStartUnit.Visibility = System.Windows.Visibility.Hidden;
                    myStopUnit.Visibility = System.Windows.Visibility.Visible;
                    mySumUP.Visibility = System.Windows.Visibility.Hidden;

                    label2.FontWeight = FontWeights.Normal;
                    label3.FontWeight = FontWeights.ExtraBold;
                    label4.FontWeight = FontWeights.Normal;

                    // Shows the chosen start unit and trigger on the stop step as it becomes
                    // visible.
                    myStopUnit.updateStartUnit();
                    label3.Background = System.Windows.Media.Brushes.SteelBlue;
                    label4.Background = System.Windows.Media.Brushes.White;
                    label5.Background = System.Windows.Media.Brushes.White;
                    break;

                case STOP_SUMUP:
                    myStopUnit.Visibility = System.Windows.Visibility.Hidden;
                    mySumUP.Visibility = System.Windows.Visibility.Visible;

                    label3.FontWeight = FontWeights.Normal;
                    label4.FontWeight = FontWeights.ExtraBold;
                    label5.FontWeight = FontWeights.Normal;

                    label4.Background = System.Windows.Media.Brushes.SteelBlue;
                    label5.Background = System.Windows.Media.Brushes.White;

                    break;
                case START_SUMUP:
                    // The final step shows no page. The window offers newButton and the saved list
                    // instead.
                    mySumUP.Visibility = System.Windows.Visibility.Hidden;
                    label4.FontWeight = FontWeights.Normal;
                    label5.FontWeight = FontWeights.ExtraBold;

                    label5.Background = System.Windows.Media.Brushes.SteelBlue;
                    
                    // A new rule gets a fresh CompoData. An edited rule keeps the object SetEdit
                    // stored, and clearing the flag makes the next rule new again.
                    if (isEditing == false)
                    {
                        cd = new CompoData();
                    }
                    else
                    {
                        isEditing = false;
                    }

                        // Each saved rule gets its own copies of the chosen elements, so its
                        // triggerAct is not shared with other rules that use the same unit.
                        myListElement startMle = (myListElement)myStartUnit.startList.SelectedItem;
                        myListElement stopMle = (myListElement)myStopUnit.stopList.SelectedItem;
                        cd.StartMle = new myListElement(startMle.getImageSource(), startMle.nameEnum, startMle.state);
                        cd.StopMle = new myListElement(stopMle.getImageSource(), stopMle.nameEnum, stopMle.state);
                    
                   

                    // With no selection, triggerAct stays unset.
                    if (myStartUnit.startTriggerList.SelectedItem != null)
                    {
                        cd.StartMle.triggerAct = myStartUnit.startTriggerList.SelectedItem.ToString();
                    }
                    if (myStopUnit.stopTriggerList.SelectedItem != null)
                    {
                        cd.StopMle.triggerAct = myStopUnit.stopTriggerList.SelectedItem.ToString();
                    }

                    // Builds the rule's text as start text, trigger, a colon, stop text and
                    // action, separated by spaces.
                    cd.comp = cd.StartMle.getText() + " " + cd.StartMle.triggerAct + " : "
                        + cd.StopMle.getText() + " " + cd.StopMle.triggerAct;

                    // The rule is passed to savedelements at every final step, edits included.
                    savedelements.addComposistion(cd);

                    // Turns the saved list back on after SetEdit disabled it and shows newButton
                    // to begin another rule.
                    savedelements.IsEnabled = true;
                    newButton.IsEnabled = true;
                    newButton.Visibility = System.Windows.Visibility.Visible;
                    break;
            }

        }


        //Gir nye tilstand til vinduet
        private void newButton_Click(object sender, RoutedEventArgs e)
        {
            // Resets both pages and restarts at the start step. Setting the selections to -1 makes
            // the pages' selection handlers return early, so images, labels and buttons are reset
            // by hand here.
            newButton.IsEnabled = false;
            newButton.Visibility = System.Windows.Visibility.Hidden;

            myStartUnit.button1.IsEnabled = false;
            myStopUnit.buttonNxt.IsEnabled = false;
            label1.Background = System.Windows.Media.Brushes.White;
            label2.Background = System.Windows.Media.Brushes.White;
            label3.Background = System.Windows.Media.Brushes.White;
            label4.Background = System.Windows.Media.Brushes.White;
            label5.Background = System.Windows.Media.Brushes.White;
            label5.FontWeight = FontWeights.Normal;

            myStartUnit.startList.SelectedIndex = -1;
            myStartUnit.image1.Source = null;
            myStartUnit.imgLabel.Content = "";
            myStartUnit.startTriggerList.IsEnabled = false;
            myStartUnit.button1.IsEnabled = false;

            myStopUnit.stopList.SelectedIndex = -1;
            myStopUnit.stopTriggerList.IsEnabled = false;
            myStopUnit.buttonNxt.IsEnabled = false;
            myStopUnit.imageStop.Source = null;
            myStopUnit.imgStopLabel.Content = "";



            // Returns to the start step with nothing selected, so its Next stays disabled until a
            // unit and trigger are chosen.
            setState(START);
        }

        #region IEdit Members

        /// <summary>
        /// Loads a saved rule into both pages and shows the summary directly, without going through
        /// setState. Each list is searched by nameEnum because the rule holds its own copies. First
        /// needs the unit to be present in that list.
        /// </summary>
        public void SetEdit(CompoData cd)
        {
            isEditing = true;
            // From here on isEditing makes the next final step write into this same object.
            this.cd = cd;
            //startunit; the rule holds copies, so the list's own element for the unit is selected
            myStartUnit.startList.SelectedItem = myStartUnit.startList.Items.Cast<myListElement>().First(m => m.nameEnum == cd.StartMle.nameEnum);
            myStartUnit.image1.Source = cd.StartMle.img.Source;
            myStartUnit.imgLabel.Content = cd.StartMle.getText() + " " + cd.StartMle.triggerAct; 
            myStartUnit.startTriggerList.IsEnabled = true;
            // Selecting the unit above already refilled the triggers through StartUnit's handler.
            // They are refilled here so that triggerAct can be selected from the current
            // collection.
            myStartUnit.triggerCollection.Clear();
            foreach (string w in nameStatesController.getInstance().getTrigger(cd.StartMle.nameEnum))
            {
                myStartUnit.triggerCollection.Add(w);
            }
            // Selected by string equality, so the stored triggerAct picks the item with the same
            // text.
            myStartUnit.startTriggerList.SelectedItem = cd.StartMle.triggerAct;
            // The summary page reads the opened rule through start and stop.
            start = cd.StartMle;
            myStartUnit.button1.IsEnabled = true;
            //stopunit
            myStopUnit.stopList.SelectedItem = myStopUnit.stopList.Items.Cast<myListElement>().First(m => m.nameEnum == cd.StopMle.nameEnum);
            myStopUnit.stopTriggerList.IsEnabled = true;
            myStopUnit.buttonNxt.IsEnabled = true;
            myStopUnit.imageStop.Source = cd.StopMle.img.Source;
            myStopUnit.imageStart.Source = cd.StartMle.img.Source;
            myStopUnit.imgStopLabel.Content = cd.StopMle.getText() + " " + cd.StopMle.triggerAct;
            myStopUnit.imgStartLabel.Content = cd.StartMle.getText() + " " + cd.StartMle.triggerAct;
            myStopUnit.actionCollection.Clear();
            // The actions are loaded before triggerAct is selected, because the selection has to
            // match an item in the collection.
            foreach (string w in nameStatesController.getInstance().getAction(cd.StopMle.nameEnum))
            {
                myStopUnit.actionCollection.Add(w);
            }
            myStopUnit.stopTriggerList.SelectedItem = cd.StopMle.triggerAct;
            // stop is set after start so that the summary step's notifyFinished sees both values.
            stop = cd.StopMle;
            //setsstate
            myStartUnit.Visibility = System.Windows.Visibility.Hidden;
            myStopUnit.Visibility = System.Windows.Visibility.Hidden;
            mySumUP.Visibility = System.Windows.Visibility.Visible;
            // The saved list stays disabled while a rule is open. The final step of setState
            // enables it again.
            savedelements.IsEnabled = false;
            newButton.IsEnabled = false;
            newButton.Visibility = System.Windows.Visibility.Hidden;
        }

        #endregion

    }
}
