using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Common
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        /// <summary>
        /// App.xaml starts with this window. Its grid holds no content.
        /// </summary>
        public Window1()
        {
            InitializeComponent();
        }
    }
}
