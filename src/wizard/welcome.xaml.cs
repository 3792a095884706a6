using System.Windows;
using System.Windows.Controls;

namespace wizard
{
    /// <summary>
    /// The wizard's first step. Neste is the only way on.
    /// </summary>
    public partial class welcome : UserControl
    {
        /// <summary>
        /// Owning window, assigned by Window1's constructor.
        /// </summary>
        public Window1 win { get; set; }

        public welcome()
        {
            InitializeComponent();
        }

        private void nextButton_Click(object sender, RoutedEventArgs e)
        {
            win.setState(Window1.START);
        }
    }
}
