/*
 * Holds one composition: a start element, a stop element and a free text string. ViewList turns
 * the start element into a rule's sender and trigger, and the stop element into its receiver and
 * action.
 */
namespace Common
{
    public class CompoData
    {
        private myListElement startMle;
        private myListElement stopMle;
        private string compText;

        public myListElement StartMle
        {
            get
            {
                return this.startMle;
            }
            set
            {
                this.startMle = value;
            }
        }
        public myListElement StopMle
        {
            get
            {
                return this.stopMle;
            }
            set
            {
                this.stopMle = value;
            }
        }
        public string comp
        {
            get
            {
                return this.compText;
            }
            set
            {
                this.compText = value;
            }
        }
    }
}
