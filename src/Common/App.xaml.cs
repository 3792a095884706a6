using System.Windows;
using System.Windows.Controls;


namespace Common {
    using global::Common.Properties;

    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {
    }


}
