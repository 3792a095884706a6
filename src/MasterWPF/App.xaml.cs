/*
 * Main creates the App on an STA thread, sets Window1.xaml as the start-up window through
 * InitializeComponent, and then runs the message loop.
 */
using System;
using System.Windows;

namespace MasterWPF
{
    public partial class App : Application
    {
        [System.Diagnostics.DebuggerNonUserCode]
        public void InitializeComponent()
        {
            
            this.StartupUri = new System.Uri("Window1.xaml", System.UriKind.Relative);
            
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.STAThreadAttribute()]
        public static void Main() {
            MasterWPF.App app = new MasterWPF.App();
            app.InitializeComponent();
            app.Run();
        }
    }
}
