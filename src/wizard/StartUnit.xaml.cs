/*
 * Lets the user pick the unit and the trigger that start a rule. The constructor fills startList
 * with one myListElement per unit, binds startTriggerList to triggerCollection and then builds the
 * unit list. Each element carries its image and the triggers nameStatesController returns for it.
 * Choosing a unit refills triggerCollection with that unit's triggers, and choosing a trigger
 * enables button1. button1 hands the selected element to the owning Window1 as its start and moves
 * the wizard to the stop step, so win must be set before either button is clicked.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Common;
using System.Collections.ObjectModel;

namespace wizard
{
    /// <summary>
    /// Interaction logic for StartUnit.xaml
    /// </summary>
    public partial class StartUnit : UserControl
    {
        /// <summary>
        /// Owning wizard window, assigned by Window1's constructor and used by both button
        /// handlers.
        /// </summary>
        public Window1 win { get; set; }
        /// <summary>
        /// Items shown by startTriggerList: cleared and refilled each time a unit is chosen here,
        /// or by Window1.SetEdit when a saved rule is opened.
        /// </summary>
        public ObservableCollection<string> triggerCollection { get; set; }

        public StartUnit()
        {
            InitializeComponent();
            // A single converter is shared by every image path in initState.
            ImageSourceConverter isc = new System.Windows.Media.ImageSourceConverter();
            triggerCollection = new ObservableCollection<string>();
            // Because the list is bound to an observable collection, later Clear and Add calls
            // update it without reassigning ItemsSource.
            startTriggerList.ItemsSource = triggerCollection;
            initState(isc);
        }

        /// <summary>
        /// Adds thirteen units in a fixed order, and the three lights share Lampe.png, differing
        /// only by their UnitName. The siteoforigin pack URIs resolve the img folder relative to
        /// the running application, not to embedded resources.
        /// </summary>
        private void initState(ImageSourceConverter isc)
        {
            nameStatesController nsc = nameStatesController.getInstance();

            startList.Items.Add(new Common.myListElement(
                    (ImageSource)isc.ConvertFromString("pack://siteoforigin:,,,/img/mobil.png"),
                    nameUnits.UnitName.mobil, nsc.getTrigger(nameUnits.UnitName.mobil)));

            startList.Items.Add(new myListElement(
                     (ImageSource)isc.ConvertFromString("pack://siteoforigin:,,,/img/ramme.png"),
                     nameUnits.UnitName.ramme, nsc.getTrigger(nameUnits.UnitName.ramme)));

            startList.Items.Add(new myListElement(
                     (ImageSource)isc.ConvertFromString("pack://siteoforigin:,,,/img/vekkerklokke.png"),
                     nameUnits.UnitName.vekkerklokke, nsc.getTrigger(nameUnits.UnitName.vekkerklokke)));

            startList.Items.Add(new myListElement(
                     (ImageSource)isc.ConvertFromString("pack://siteoforigin:,,,/img/roykvarsler.png"),
                     nameUnits.UnitName.roykvarsler, nsc.getTrigger(nameUnits.UnitName.roykvarsler)));
            startList.Items.Add(new myListElement(
                     (ImageSource)isc.ConvertFromString("pack://siteoforigin:,,,/img/innbruddsalarm.png"),
                      nameUnits.UnitName.innbrudd, nsc.getTrigger(nameUnits.UnitName.innbrudd)));


            startList.Items.Add(new myListElement(
                    (ImageSource)isc.ConvertFromString("pack://siteoforigin:,,,/img/Lampe.png"),
                    nameUnits.UnitName.lysBad, nsc.getTrigger(nameUnits.UnitName.lysBad)));

            startList.Items.Add(new myListElement(
                    (ImageSource)isc.ConvertFromString("pack://siteoforigin:,,,/img/Lampe.png"),
                    nameUnits.UnitName.lysSov, nsc.getTrigger(nameUnits.UnitName.lysSov)));

            startList.Items.Add(new myListElement(
                    (ImageSource)isc.ConvertFromString("pack://siteoforigin:,,,/img/Lampe.png"),
                    nameUnits.UnitName.lysStue, nsc.getTrigger(nameUnits.UnitName.lysStue)));


            startList.Items.Add(new myListElement(
                    (ImageSource)isc.ConvertFromString("pack://siteoforigin:,,,/img/minlok.png"),
                     nameUnits.UnitName.lokasjon, nsc.getTrigger(nameUnits.UnitName.lokasjon)));



            startList.Items.Add(new myListElement(
                    (ImageSource)isc.ConvertFromString("pack://siteoforigin:,,,/img/kaffetrakter.png"),
                     nameUnits.UnitName.kaffetrakter, nsc.getTrigger(nameUnits.UnitName.kaffetrakter)));

            startList.Items.Add(new myListElement(
                    (ImageSource)isc.ConvertFromString("pack://siteoforigin:,,,/img/var.png"),
                     nameUnits.UnitName.var, nsc.getTrigger(nameUnits.UnitName.var)));


            startList.Items.Add(new myListElement(
                     (ImageSource)isc.ConvertFromString("pack://siteoforigin:,,,/img/tv.png"),
                   nameUnits.UnitName.tv, nsc.getTrigger(nameUnits.UnitName.tv)));

            startList.Items.Add(new myListElement(
                    (ImageSource)isc.ConvertFromString("pack://siteoforigin:,,,/img/dor.png"),
                   nameUnits.UnitName.dørklokke, nsc.getTrigger(nameUnits.UnitName.dørklokke)));
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // Setting start also refreshes the stop step. setState(STOP) then shows that step and
            // refreshes its start display again.
            win.start = (myListElement)startList.SelectedItem;
            win.setState(Window1.STOP);
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            // Goes back to the welcome step and leaves the selections on this step as they are.
            win.setState(Window1.WELCOME);
        }

        private void startList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index -1 arrives when newButton_Click clears the selection, and that handler resets
            // the image and label itself.
            if (startList.SelectedIndex != -1)
            {
                imgLabel.IsEnabled = true;

                imgLabel.Content = ((myListElement)startList.SelectedItem).getText();
                image1.IsEnabled = true;
                image1.Source = ((myListElement)startList.SelectedItem).getImageSource();
                // Clearing first keeps triggers of the previously chosen unit out of the list. It
                // also drops the trigger selection, which disables button1.
                triggerCollection.Clear();
                // The triggers are fetched from the controller again, not taken from the element's
                // stored state.
                foreach (string w in Common.nameStatesController.getInstance().getTrigger(((myListElement)startList.SelectedItem).nameEnum))
                {
                    triggerCollection.Add(w);
                }
                startTriggerList.IsEnabled = true;

            }
        }

        /// <summary>
        /// Clearing triggerCollection raises this with index -1, which disables button1 until a
        /// trigger is picked again.
        /// </summary>
        private void startTriggerList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (startTriggerList.SelectedIndex != -1)
            {
                button1.IsEnabled = true;
                imgLabel.IsEnabled = true;
                // The unit's text is followed by the chosen trigger in parentheses on a second
                // line.
                imgLabel.Content = ((myListElement)startList.SelectedItem).getText() + "\n (" + startTriggerList.SelectedItem.ToString() + ")";

            }
            else
                button1.IsEnabled = false;
        }


    }
}
