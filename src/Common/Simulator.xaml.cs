using System.Collections.Generic;
using System.Windows;

namespace Common
{
    /// <summary>
    /// One HouseItem card for every unit the rules name. Simuler fires the rules whose unit and
    /// trigger match the event picked on a card, and the receiver's card shows the action.
    /// </summary>
    public partial class Simulator : Window
    {
        private List<Rules> rules = new List<Rules>();
        private List<HouseItem> items = new List<HouseItem>();

        public Simulator()
        {
            InitializeComponent();
        }

        public void addRule(Rules r)
        {
            rules.Add(r);
            getItem(r.name);
            getItem(r.eventReceiver);
        }

        /// <summary>
        /// The unit's card, made the first time the unit is named.
        /// </summary>
        private HouseItem getItem(nameUnits.UnitName un)
        {
            foreach (HouseItem hi in items)
            {
                if (hi.his.name == un)
                {
                    return hi;
                }
            }
            HouseItemState his = new HouseItemState();
            his.name = un;
            his.imageFileName = getImageFileName(un);
            his.actions = nameStatesController.getInstance().getTrigger(un);
            HouseItem item = new HouseItem();
            item.setState(his);
            items.Add(item);
            itemPanel.Children.Add(item);
            return item;
        }

        private void simulerButton_Click(object sender, RoutedEventArgs e)
        {
            List<Rules> fired = new List<Rules>();
            foreach (HouseItem hi in items)
            {
                if (hi.getSelectedItem() != null)
                {
                    fire(hi.his.name, hi.getSelectedItem(), fired);
                }
            }
        }

        /// <summary>
        /// A light switched by a rule raises its own event, so the rules on that light fire in turn.
        /// A rule fires at most once a run, so rules that point at each other end. A rule whose
        /// trigger or action is unset (null or the "Sett hendelse" / "Sett aksjon" placeholder)
        /// fires nothing; a placeholder trigger never equals a picked event.
        /// </summary>
        private void fire(nameUnits.UnitName un, string trigger, List<Rules> fired)
        {
            foreach (Rules r in rules)
            {
                if (r.name == un && trigger.Equals(r.trigger) && r.actionToReciver != null
                    && !r.actionToReciver.Equals("Sett aksjon") && !fired.Contains(r))
                {
                    fired.Add(r);
                    getItem(r.eventReceiver).setEvent(r.actionToReciver);
                    string next = nameStatesController.getInstance().mapActionToTrigger(r.actionToReciver, r.eventReceiver);
                    if (next != "")
                    {
                        fire(r.eventReceiver, next, fired);
                    }
                }
            }
        }

        /// <summary>
        /// The same pictures as wimp and the wizard use for each unit.
        /// </summary>
        private static string getImageFileName(nameUnits.UnitName un)
        {
            switch (un)
            {
                case nameUnits.UnitName.var:
                    return "var.png";
                case nameUnits.UnitName.mobil:
                    return "mobil.png";
                case nameUnits.UnitName.roykvarsler:
                    return "roykvarsler.png";
                case nameUnits.UnitName.innbrudd:
                    return "innbruddsalarm.png";
                case nameUnits.UnitName.lysSov:
                case nameUnits.UnitName.lysBad:
                case nameUnits.UnitName.lysStue:
                    return "Lampe.png";
                case nameUnits.UnitName.lokasjon:
                    return "minlok.png";
                case nameUnits.UnitName.ramme:
                    return "ramme.png";
                case nameUnits.UnitName.kaffetrakter:
                    return "kaffetrakter.png";
                case nameUnits.UnitName.vekkerklokke:
                    return "vekkerklokke.png";
                case nameUnits.UnitName.tv:
                    return "tv.png";
                case nameUnits.UnitName.dørklokke:
                    return "dor.png";
                default:
                    return null;
            }
        }
    }
}
