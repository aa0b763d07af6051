/*
 * Starts the app with a navigation page that holds MainPage.
 */
using Xamarin.Forms;

namespace GetApp
{
    public class App : Application
    {
        public App()
        {
            MainPage = new NavigationPage(new MainPage());
        }
    }
}
