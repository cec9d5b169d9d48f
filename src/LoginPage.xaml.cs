/*
 * The code-behind of the login page; ViewFactory gives it a LoginPageViewModel to bind to.
 */
using Xamarin.Forms;

namespace NorviBex
{
    public partial class LoginPage : ContentPage
    {
        public LoginPage()
        {
            InitializeComponent();
        }
    }
}
