/*
 * Starts the ComboUnlock app: on launch it puts a new Frame in the current window, navigates that
 * Frame to MainPage and then activates the window.
 */
using Windows.ApplicationModel.Activation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace ComboUnlock
{
    public sealed partial class App : Application
    {
        // Constructor
        public App()
        {
            this.InitializeComponent();
        }

        // Makes the window's Frame and shows MainPage in it.
        protected override void OnLaunched(LaunchActivatedEventArgs e)
        {
            Frame rootFrame = new Frame();
            Window.Current.Content = rootFrame;
            // The launch arguments are handed to MainPage as its navigation parameter.
            rootFrame.Navigate(typeof(MainPage), e.Arguments);
            Window.Current.Activate();
        }
    }
}
