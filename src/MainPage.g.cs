// Generated from MainPage.xaml, in the form the phone SDK's XAML build step gives.
namespace Kamien_papier_nozyce
{
    public partial class MainPage : Microsoft.Phone.Controls.PhoneApplicationPage
    {
        internal System.Windows.Controls.Button check;
        internal System.Windows.Controls.TextBlock do_it;
        internal System.Windows.Controls.Border kamien;
        internal System.Windows.Controls.Border papier;
        internal System.Windows.Controls.Border nozyce;
        internal System.Windows.Controls.TextBlock stan;
        internal System.Windows.Controls.TextBlock on_or_off;

        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/Kamien_papier_nozyce;component/MainPage.xaml", System.UriKind.Relative));
            this.check = ((System.Windows.Controls.Button)(this.FindName("check")));
            this.do_it = ((System.Windows.Controls.TextBlock)(this.FindName("do_it")));
            this.kamien = ((System.Windows.Controls.Border)(this.FindName("kamien")));
            this.papier = ((System.Windows.Controls.Border)(this.FindName("papier")));
            this.nozyce = ((System.Windows.Controls.Border)(this.FindName("nozyce")));
            this.stan = ((System.Windows.Controls.TextBlock)(this.FindName("stan")));
            this.on_or_off = ((System.Windows.Controls.TextBlock)(this.FindName("on_or_off")));
        }
    }
}
