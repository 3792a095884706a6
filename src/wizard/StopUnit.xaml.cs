/*
 * Lets the user pick the unit and the action that finish a rule, in the same way the start step
 * picks a unit and trigger. The constructor fills stopList with one myListElement per unit, each
 * carrying the actions nameStatesController returns for it, and binds stopTriggerList to
 * actionCollection. Choosing a unit refills the actions, and choosing an action enables buttonNxt.
 * buttonNxt stores the element as the window's stop and moves to the summary. updateStartUnit
 * shows the start unit and trigger already chosen, and Window1 calls it when it enters this step.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Common;
using System.Collections.ObjectModel;

namespace wizard
{
    /// <summary>
    /// Interaction logic for StopUnit.xaml
    /// </summary>
    public partial class StopUnit : UserControl
    {
        /// <summary>
        /// Owning wizard window, assigned by Window1's constructor and used by both buttons and by
        /// updateStartUnit.
        /// </summary>
        public Window1 win { get; set; }
        /// <summary>
        /// Backing list for stopTriggerList. It holds the actions of the selected unit and is also
        /// refilled by Window1.SetEdit.
        /// </summary>
        public ObservableCollection<string> actionCollection { get; set; }

        public StopUnit()
        {
            InitializeComponent();
            // A single converter is shared by every image path in initState.
            ImageSourceConverter isc = new System.Windows.Media.ImageSourceConverter();
            actionCollection = new ObservableCollection<string>();
            // Binding to the observable collection lets actions be replaced later without
            // reassigning ItemsSource.
            stopTriggerList.ItemsSource = actionCollection;
            initState(isc);
        }

        /// <summary>
        /// Offers fewer units than StartUnit. lokasjon, var and dørklokke have no entry here, so
        /// they can start a rule but never act in one.
        /// </summary>
        private void initState(ImageSourceConverter isc)
        {
            nameStatesController nsc = nameStatesController.getInstance();

            stopList.Items.Add(new Common.myListElement(
                    (ImageSource)isc.ConvertFromString("pack://siteoforigin:,,,/img/mobil.png"),
                    nameUnits.UnitName.mobil, nsc.getAction(nameUnits.UnitName.mobil)));

            stopList.Items.Add(new myListElement(
                     (ImageSource)isc.ConvertFromString("pack://siteoforigin:,,,/img/ramme.png"),
                     nameUnits.UnitName.ramme, nsc.getAction(nameUnits.UnitName.ramme)));

            stopList.Items.Add(new myListElement(
                     (ImageSource)isc.ConvertFromString("pack://siteoforigin:,,,/img/vekkerklokke.png"),
                     nameUnits.UnitName.vekkerklokke, nsc.getAction(nameUnits.UnitName.vekkerklokke)));

            stopList.Items.Add(new myListElement(
                     (ImageSource)isc.ConvertFromString("pack://siteoforigin:,,,/img/roykvarsler.png"),
                     nameUnits.UnitName.roykvarsler, nsc.getAction(nameUnits.UnitName.roykvarsler)));

            stopList.Items.Add(new myListElement(
                     (ImageSource)isc.ConvertFromString("pack://siteoforigin:,,,/img/innbruddsalarm.png"),
                      nameUnits.UnitName.innbrudd, nsc.getAction(nameUnits.UnitName.innbrudd)));

            stopList.Items.Add(new myListElement(
                    (ImageSource)isc.ConvertFromString("pack://siteoforigin:,,,/img/Lampe.png"),
                    nameUnits.UnitName.lysBad, nsc.getAction(nameUnits.UnitName.lysBad)));

            stopList.Items.Add(new myListElement(
                    (ImageSource)isc.ConvertFromString("pack://siteoforigin:,,,/img/Lampe.png"),
                    nameUnits.UnitName.lysSov, nsc.getAction(nameUnits.UnitName.lysSov)));

            stopList.Items.Add(new myListElement(
                    (ImageSource)isc.ConvertFromString("pack://siteoforigin:,,,/img/Lampe.png"),
                   nameUnits.UnitName.lysStue, nsc.getAction(nameUnits.UnitName.lysStue)));


            stopList.Items.Add(new myListElement(
                    (ImageSource)isc.ConvertFromString("pack://siteoforigin:,,,/img/kaffetrakter.png"),
                     nameUnits.UnitName.kaffetrakter, nsc.getAction(nameUnits.UnitName.kaffetrakter)));

            stopList.Items.Add(new myListElement(
                    (ImageSource)isc.ConvertFromString("pack://siteoforigin:,,,/img/tv.png"),
                   nameUnits.UnitName.tv, nsc.getAction(nameUnits.UnitName.tv)));


        }

        private void buttonNxt_Click(object sender, RoutedEventArgs e)
        {
            // Setting stop also calls notifyFinished on the summary step, so that step has the new
            // value before it is shown.
            win.stop = (myListElement)stopList.SelectedItem;
            win.setState(Window1.STOP_SUMUP);

        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            // Back returns to the start step with its selections kept.
            win.setState(Window1.START);
        }

        /// <summary>
        /// An index of -1 comes from newButton_Click clearing the selection.
        /// </summary>
        private void stopList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (stopList.SelectedIndex != -1)
            {
                imageStop.Source = ((myListElement)stopList.SelectedItem).getImageSource();
                imgStopLabel.Content = ((myListElement)stopList.SelectedItem).getText();
                stopTriggerList.IsEnabled = true;
                imageStop.IsEnabled = true;
                imgStopLabel.IsEnabled = true;
                // Refilling resets the action selection, which runs
                // stopTriggerList_SelectionChanged with -1 and disables buttonNxt until an action
                // is picked again.
                actionCollection.Clear();
                // Actions are fetched again from the controller for the newly selected unit's
                // nameEnum.
                foreach (String w in nameStatesController.getInstance().getAction(((myListElement)stopList.SelectedItem).nameEnum))
                {
                    actionCollection.Add(w);
                }

            }
        }

        public void updateStartUnit()
        {
            // start stays null until the start step's Next has been pressed or SetEdit has loaded
            // a rule.
            if (win.start != null)
            {
                // Here the trigger stands alone on the second line, without the parentheses the
                // other labels use. It reads the trigger from the start step's list, so that list
                // needs a selection whenever start is set.
                imgStartLabel.Content = win.start.getText() + "\n" + win.myStartUnit.startTriggerList.SelectedItem.ToString();
                imageStart.Source = win.start.getImageSource();
            }

        }

        /// <summary>
        /// Next stays enabled only while an action is selected; index -1 arrives when the actions
        /// are refilled or cleared.
        /// </summary>
        private void stopTriggerList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (stopTriggerList.SelectedIndex != -1)
            {
                // The label shows the unit's text and, on a second line, the chosen action in
                // parentheses.
                imgStopLabel.Content = ((myListElement)stopList.SelectedItem).getText()
                    + "\n(" + stopTriggerList.SelectedItem.ToString() + ")";
                buttonNxt.IsEnabled = true;
            }
            else
                buttonNxt.IsEnabled = false;
        }


    }
}
