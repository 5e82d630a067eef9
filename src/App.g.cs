// Generated from App.xaml, in the form the phone SDK's XAML build step gives.
namespace Kamien_papier_nozyce
{
    public partial class App : System.Windows.Application
    {
        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/Kamien_papier_nozyce;component/App.xaml", System.UriKind.Relative));
        }
    }
}
