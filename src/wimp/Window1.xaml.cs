/*
 * Builds rules that pair a start device and one of its triggers with a stop device and one of its
 * actions, picked through four chained list boxes. Each selection handler fills and enables the
 * next box, and auto-selects when only one choice exists, so the chain can run on by itself. The
 * add button copies the four choices into a CompoData and hands it to savedelements. savedelements
 * can call back through IEdit.SetEdit to load a stored rule. The editing flag then keeps the
 * stop-side choices from being cleared while that rule is changed.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Linq;
using wimp.Properties;
using Common;
using System.Windows.Media;





namespace wimp
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    /// 



    public partial class Window1 : Window, IEdit
    {
        /// <summary>
        /// Seed lists from initStates; they are copied into the observable collections once and not
        /// read again.
        /// </summary>
        private List<myListElement> startElements;
        private List<myListElement> stopElements;
        private ObservableCollection<myListElement>  startCollection;
        private ObservableCollection<myListElement>  stopCollection;
        /// <summary>
        /// Refilled from the selected start element's state list each time the start device
        /// changes.
        /// </summary>
        private ObservableCollection<String> startTriggerCollection;
        /// <summary>
        /// Refilled from the selected stop element's state list each time the stop device changes.
        /// </summary>
        private ObservableCollection<String> stopActCollection;
        /// <summary>
        /// True from SetEdit until the next add or reset; while true, a trigger change keeps the
        /// current stop device.
        /// </summary>
        private bool editing;
        /// <summary>
        /// The rule the next add fills: a fresh object normally, or the one passed to SetEdit when
        /// editing.
        /// </summary>
        private CompoData cd = new CompoData();
        
        public Window1()
        {
            InitializeComponent();

            // Must run before the collections below are built, since they copy startElements and
            // stopElements, which are null until initStates fills them.
            initStates();
            editing = false;
            startCollection = new ObservableCollection<myListElement>(startElements);
            startListBox.ItemsSource = startCollection;
            

            startTriggerCollection = new ObservableCollection<string>();
            startListTriggerBox.ItemsSource = startTriggerCollection;

            stopCollection = new ObservableCollection<myListElement>(stopElements);
            stopListBox.ItemsSource = stopCollection;

            stopActCollection = new ObservableCollection<string>();
            StopActListBox.ItemsSource = stopActCollection;

            // Registers this window so savedelements can pass a stored rule back through
            // IEdit.SetEdit.
            savedelements.addEditListner(this);
        }

        //Setter oppp alle mulige elementer i sammensetningen der navn på enhetene er forskjellig fra eventene
        private void initStates()
        {
            // The third argument of each element becomes its state list, which the selection
            // handlers copy into the trigger or action box. Start elements take the unit's
            // triggers, and stop elements take its actions.
            nameStatesController nc  = nameStatesController.getInstance();
            ImageSourceConverter c = new ImageSourceConverter();
            

            // Thirteen start devices. The three lights share one lamp image and differ only by
            // unit name.
            startElements = new List<myListElement>();
            startElements.Add(new myListElement((ImageSource)c.ConvertFromString("pack://siteoforigin:,,,/img/mobil.png"), nameUnits.UnitName.mobil, nc.getTrigger(nameUnits.UnitName.mobil)));
            startElements.Add(new myListElement((ImageSource)c.ConvertFromString("pack://siteoforigin:,,,/img/ramme.png"), nameUnits.UnitName.ramme, nc.getTrigger(nameUnits.UnitName.ramme)));
            startElements.Add(new myListElement((ImageSource)c.ConvertFromString("pack://siteoforigin:,,,/img/vekkerklokke.png"), nameUnits.UnitName.vekkerklokke, nc.getTrigger(nameUnits.UnitName.vekkerklokke)));
            startElements.Add(new myListElement((ImageSource)c.ConvertFromString("pack://siteoforigin:,,,/img/roykvarsler.png"), nameUnits.UnitName.roykvarsler, nc.getTrigger(nameUnits.UnitName.roykvarsler)));
            startElements.Add(new myListElement((ImageSource)c.ConvertFromString("pack://siteoforigin:,,,/img/innbruddsalarm.png"), nameUnits.UnitName.innbrudd, nc.getTrigger(nameUnits.UnitName.innbrudd)));
            startElements.Add(new myListElement((ImageSource)c.ConvertFromString("pack://siteoforigin:,,,/img/Lampe.png"), nameUnits.UnitName.lysBad, nc.getTrigger(nameUnits.UnitName.lysBad)));
            startElements.Add(new myListElement((ImageSource)c.ConvertFromString("pack://siteoforigin:,,,/img/Lampe.png"), nameUnits.UnitName.lysSov, nc.getTrigger(nameUnits.UnitName.lysSov)));
            startElements.Add(new myListElement((ImageSource)c.ConvertFromString("pack://siteoforigin:,,,/img/Lampe.png"), nameUnits.UnitName.lysStue, nc.getTrigger(nameUnits.UnitName.lysStue)));
            startElements.Add(new myListElement((ImageSource)c.ConvertFromString("pack://siteoforigin:,,,/img/minlok.png"), nameUnits.UnitName.lokasjon, nc.getTrigger(nameUnits.UnitName.lokasjon)));
            startElements.Add(new myListElement((ImageSource)c.ConvertFromString("pack://siteoforigin:,,,/img/kaffetrakter.png"), nameUnits.UnitName.kaffetrakter, nc.getTrigger(nameUnits.UnitName.kaffetrakter)));
            startElements.Add(new myListElement((ImageSource)c.ConvertFromString("pack://siteoforigin:,,,/img/var.png"), nameUnits.UnitName.var, nc.getTrigger(nameUnits.UnitName.var)));
            startElements.Add(new myListElement((ImageSource)c.ConvertFromString("pack://siteoforigin:,,,/img/tv.png"), nameUnits.UnitName.tv, nc.getTrigger(nameUnits.UnitName.tv)));
            startElements.Add(new myListElement((ImageSource)c.ConvertFromString("pack://siteoforigin:,,,/img/dor.png"), nameUnits.UnitName.dørklokke, nc.getTrigger(nameUnits.UnitName.dørklokke)));


            // The stop list holds only devices that have actions. lokasjon, var and dørklokke appear
            // only as start devices.
            stopElements = new List<myListElement>();
            stopElements.Add(new myListElement((ImageSource)c.ConvertFromString("pack://siteoforigin:,,,/img/mobil.png"), nameUnits.UnitName.mobil, nc.getAction(nameUnits.UnitName.mobil)));
            stopElements.Add(new myListElement((ImageSource)c.ConvertFromString("pack://siteoforigin:,,,/img/ramme.png"), nameUnits.UnitName.ramme, nc.getAction(nameUnits.UnitName.ramme)));
            stopElements.Add(new myListElement((ImageSource)c.ConvertFromString("pack://siteoforigin:,,,/img/vekkerklokke.png"), nameUnits.UnitName.vekkerklokke, nc.getAction(nameUnits.UnitName.vekkerklokke)));
            stopElements.Add(new myListElement((ImageSource)c.ConvertFromString("pack://siteoforigin:,,,/img/roykvarsler.png"), nameUnits.UnitName.roykvarsler, nc.getAction(nameUnits.UnitName.roykvarsler)));
            stopElements.Add(new myListElement((ImageSource)c.ConvertFromString("pack://siteoforigin:,,,/img/innbruddsalarm.png"), nameUnits.UnitName.innbrudd, nc.getAction(nameUnits.UnitName.innbrudd)));
            stopElements.Add(new myListElement((ImageSource)c.ConvertFromString("pack://siteoforigin:,,,/img/Lampe.png"), nameUnits.UnitName.lysBad, nc.getAction(nameUnits.UnitName.lysBad)));
            stopElements.Add(new myListElement((ImageSource)c.ConvertFromString("pack://siteoforigin:,,,/img/Lampe.png"), nameUnits.UnitName.lysSov, nc.getAction(nameUnits.UnitName.lysSov)));
            stopElements.Add(new myListElement((ImageSource)c.ConvertFromString("pack://siteoforigin:,,,/img/Lampe.png"), nameUnits.UnitName.lysStue, nc.getAction(nameUnits.UnitName.lysStue)));
            stopElements.Add(new myListElement((ImageSource)c.ConvertFromString("pack://siteoforigin:,,,/img/kaffetrakter.png"), nameUnits.UnitName.kaffetrakter, nc.getAction(nameUnits.UnitName.kaffetrakter)));
            stopElements.Add(new myListElement((ImageSource)c.ConvertFromString("pack://siteoforigin:,,,/img/tv.png"), nameUnits.UnitName.tv, nc.getAction(nameUnits.UnitName.tv)));
                        
        }

        //Legger til sammensetningen i 
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // When not editing, cd would still point at the rule stored by the previous add.
            // Building a new one keeps that stored rule from being overwritten.
            if (!editing)
            {
                cd = new CompoData();
            }
            // Each rule stores its own copies of the chosen elements, so the triggerAct written
            // here is not shared with other rules that use the same device.
            myListElement startMle = (myListElement)startListBox.SelectedItem;
            // Reaching here requires an action and a trigger to be chosen, because the add button
            // is enabled only then. A stop device exists whenever an action does.
            myListElement stopMle = (myListElement)stopListBox.SelectedItem;
            cd.StartMle = new myListElement(startMle.getImageSource(), startMle.nameEnum, startMle.state);
            cd.StartMle.triggerAct = startListTriggerBox.SelectedItem.ToString();
            cd.StopMle = new myListElement(stopMle.getImageSource(), stopMle.nameEnum, stopMle.state);
            cd.StopMle.triggerAct = StopActListBox.SelectedItem.ToString();
            // The display text joins the four choices. For example, start text "A", trigger "T",
            // stop text "B" and action "X" give "A T : B X".
            cd.comp = startMle.getText() + " "
                    + startListTriggerBox.SelectedItem.ToString() + " : "
                    + stopMle.getText() + " "
                    + StopActListBox.SelectedItem.ToString();
            savedelements.addComposistion(cd);
            resetGUI();
            // The saved list was disabled when a start device was picked and is re-enabled only
            // here, once a rule is stored.
            savedelements.IsEnabled = true;
            editing = false;
            
        }

        //Nullstiller alt
        private void button2_Click(object sender, RoutedEventArgs e)
        {
            // Reset also ends editing, so the next add stores a new rule.
            editing = false;
            // Since editing is already false, clearing the trigger inside resetGUI makes the
            // trigger handler also drop the stop device and clear the trigger preview.
            resetGUI();
        }

        //Nullstiller alt på GUI
        private void resetGUI()
        {
            // Clearing the start selection raises its handler, but that handler does nothing at
            // index -1, so the preview is cleared here.
            startEnhetValgt.Content = null;
            
            startListBox.SelectedIndex = -1;
            startListTriggerBox.SelectedIndex = -1;



            // Emptying both lists makes sure the trigger and action boxes hold nothing from the
            // previous rule before they are disabled.
            startTriggerCollection.Clear();
            stopActCollection.Clear();
            
         
            startListTriggerBox.IsEnabled = false;
            stopListBox.IsEnabled = false;  
            StopActListBox.IsEnabled = false;
               
            
            // The add button starts disabled again until a trigger and an action are chosen anew.
            button1.IsEnabled = false;
        }
        

        //funskjon for å endre i denne composisjonen i en tidligere composisjon 
        void IEdit.SetEdit(CompoData cd)
        {
            // The next add refills this loaded rule.
            this.cd = cd;
            // Order matters here. Selecting the start device fills startTriggerCollection, so the
            // trigger below can be matched. Selecting the trigger enables stopListBox. The rule
            // holds copies, so the list's own element for the same device is selected.
            startListBox.SelectedItem = startCollection.First(m => m.nameEnum == cd.StartMle.nameEnum);
            // Strings compare by value, so the stored trigger text selects the matching entry in
            // the freshly filled trigger list.
            startListTriggerBox.SelectedItem = cd.StartMle.triggerAct;
            // First throws if the rule's stop device is not among the ten stop elements. Selecting
            // it fills stopActCollection, so the stored action on the next line can be matched.
            stopListBox.SelectedItem = stopCollection.First(m => m.nameEnum == cd.StopMle.nameEnum);
            StopActListBox.SelectedItem = cd.StopMle.triggerAct;

            // This is set after the selections so the loaded stop device is not cleared by the
            // trigger handler.
            editing = true;
        }

       

        /// <summary>
        /// Runs when the user picks a start device or SetEdit selects one. Index -1, set by
        /// resetGUI, is ignored.
        /// </summary>
        private void startListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (startListBox.SelectedIndex != -1)
            {
                myListElement tmpMLE = (myListElement)startListBox.SelectedItem;
                // The preview gets a new element built from the same image and text, not the
                // list's own item.
                myListElement tmpMLE2 = new myListElement(tmpMLE.img.Source, tmpMLE.getText());
                startEnhetValgt.Content = tmpMLE2;
                startTriggerCollection.Clear();

                foreach (string state in tmpMLE.state)
                {
                    startTriggerCollection.Add(state);

                }
                startListTriggerBox.IsEnabled = true;

                // A single trigger is selected at once. This raises the trigger handler, which
                // enables the stop list.
                if (startTriggerCollection.Count == 1)
                {
                    startListTriggerBox.SelectedIndex = 0;
                    startListTriggerBox.Focus();
                }

                // Stays disabled until button1_Click stores the rule, so a saved rule cannot be
                // loaded while this one is being composed.
                savedelements.IsEnabled = false;
                
            }
        }

        private void startListTriggerBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
            // Outside editing, any trigger change drops the chosen stop device. Through
            // stopListBox_SelectionChanged this also empties and disables the action box.
            if (!editing)
            {
                stopListBox.SelectedItem = null;
            }
            // A chosen trigger opens the stop list and shows the trigger in its preview.
            if (startListTriggerBox.SelectedIndex != -1)
            {
                stopListBox.IsEnabled = true;

                startTriggerValgt.Content = startListTriggerBox.SelectedItem;
            }
            else if (!editing)
            {
                stopListBox.IsEnabled = false;
                startTriggerValgt.Content = null;
            }
            // While editing the stop device is kept, but add waits for a trigger to be chosen.
            button1.IsEnabled = startListTriggerBox.SelectedIndex != -1 && StopActListBox.SelectedItem != null;
        }

        /// <summary>
        /// Enables the add button only when both an action and a trigger are chosen. Clearing the
        /// action disables it again.
        /// </summary>
        private void StopActListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The add button is enabled only once an action and a trigger are chosen, since
            // button1_Click reads all four selections.
            if (StopActListBox.SelectedItem != null)
            {               
                button1.IsEnabled = startListTriggerBox.SelectedIndex != -1;
                stopActValgt.Content = StopActListBox.SelectedItem;
            }
            else
            {
                button1.IsEnabled = false;
                stopActValgt.Content = null;
            }
        }

        /// <summary>
        /// SelectedItem is null when the trigger handler clears the stop choice. In that case the
        /// action list is left empty and disabled.
        /// </summary>
        private void stopListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            myListElement tmpMLE = (myListElement)stopListBox.SelectedItem;
            // Cleared first so that actions from a previously chosen stop device never stay in the
            // list.
            stopActCollection.Clear();
            if (tmpMLE != null)
            {
                                     
                foreach (string state in tmpMLE.state)
                {
                    stopActCollection.Add(state);                    
                }
                // A single action is selected at once. This raises
                // StopActListBox_SelectionChanged, which enables add if a trigger is chosen.
                if (stopActCollection.Count == 1)
                {
                    StopActListBox.SelectedIndex = 0;
                }
                StopActListBox.IsEnabled = true;
                // As with the start device, the preview shows a new element with the same image
                // and text.
                myListElement tmpMLE2 = new myListElement(tmpMLE.img.Source, tmpMLE.getText());
                stopEnhetValgt.Content = tmpMLE2;
            }
            else
            {
                StopActListBox.IsEnabled = false;
                stopEnhetValgt.Content = null;
            }
        }

       
        
    }
}
