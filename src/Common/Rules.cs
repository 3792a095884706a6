/*
 * Describes one automation rule: a sending unit with its trigger text, and a receiving unit with
 * the action it should perform. ViewList builds one per composition and passes it to
 * Simulator.addRule.
 */
using System.Windows.Controls;

namespace Common
{
    public class Rules
    {
        /// <summary>
        /// Both unit fields stay at var, the enum's zero value, until they are set.
        /// </summary>
        private nameUnits.UnitName unitName;
        private string triggerText;
        private string receiverAction;
        private nameUnits.UnitName receiver;

        public nameUnits.UnitName name
        {
            get
            {
                return this.unitName;
            }
            set
            {
                this.unitName = value;
            }
        }
        public string trigger
        {
            get
            {
                return this.triggerText;
            }
            set
            {
                this.triggerText = value;
            }
        }
        public string actionToReciver
        {
            get
            {
                return this.receiverAction;
            }
            set
            {
                this.receiverAction = value;
            }
        }
        public nameUnits.UnitName eventReceiver
        {
            get
            {
                return this.receiver;
            }
            set
            {
                this.receiver = value;
            }
        }
    }
}
