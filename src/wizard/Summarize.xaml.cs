using System.Windows;
using System.Windows.Controls;

namespace wizard
{
    /// <summary>
    /// The rule before it is saved: the start unit with its trigger and the stop unit with its
    /// action.
    /// </summary>
    public partial class Summarize : UserControl
    {
        /// <summary>
        /// Owning window, assigned by Window1's constructor.
        /// </summary>
        public Window1 win { get; set; }

        public Summarize()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called by the win.stop setter once the stop unit is chosen.
        /// </summary>
        public void notifyFinished()
        {
            startLabel.Content = "Når: " + win.start.getText() + " (" + win.myStartUnit.startTriggerList.SelectedItem + ")";
            stopLabel.Content = "Så: " + win.stop.getText() + " (" + win.myStopUnit.stopTriggerList.SelectedItem + ")";
        }

        /// <summary>
        /// The only way to START_SUMUP, which adds the rule to the saved list.
        /// </summary>
        private void saveButton_Click(object sender, RoutedEventArgs e)
        {
            win.setState(Window1.START_SUMUP);
        }

        private void backButton_Click(object sender, RoutedEventArgs e)
        {
            win.setState(Window1.STOP);
        }
    }
}
