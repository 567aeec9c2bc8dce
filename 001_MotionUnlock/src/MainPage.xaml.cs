/*
 * Turns accelerometer readings into a motion code entered by tapping, which unlocks the screen.
 * Each reading is offset by a calibration taken on double-tap, classified into a direction on the
 * UI thread and kept in Movement. Each single tap appends that latest direction to a sliding
 * window as long as the stored code. When the window matches the stored sequence position by
 * position, the background image is swapped for an unlocked one. A double-tap also records a rough
 * orientation from the last raw reading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using Windows.Devices.Sensors;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.Storage;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Navigation;

// Die Elementvorlage "Leere Seite" ist unter http://go.microsoft.com/fwlink/?LinkId=234238 dokumentiert.

namespace MotionUnlock
{
    /// <summary>
    /// Eine leere Seite, die eigenständig verwendet oder zu der innerhalb eines Rahmens navigiert werden kann.
    /// </summary>
    public sealed partial class MainPage : Page
    {
        /// <summary>
        /// Direction of the calibrated reading; None means neither X nor Y passed MotionThreshold,
        /// or their magnitudes were equal.
        /// </summary>
        public enum LastMovement
        {
            None,
            Up,
            Down,
            Left,
            Right
        }

        /// <summary>
        /// Dominant gravity axis found by CalcOrientation, which assigns None and the six
        /// single-axis values.
        /// </summary>
        public enum RoughOrientation
        {
            None,
            Up,
            Down,
            Left,
            Right,
            Forward,
            Back,
            UpBack,
            UpLeft,
            UpRight,
            UpForward,
            DownBack,
            DownLeft,
            DownRight,
            DownForward
        }

        private Accelerometer accelerometer;

        /// <summary>
        /// Raw acceleration from the latest sample, without calibration; a double-tap uses it for
        /// orientation and as the new zero point.
        /// </summary>
        double dLastX;
        double dLastY;
        double dLastZ;

        /// <summary>
        /// Calibration offset added to every reading. It is the negated raw reading at the last
        /// double-tap and zero until then, so directions are measured relative to the pose held at
        /// that moment.
        /// </summary>
        private double dGravX; // Movement
        private double dGravY;
        private double dGravZ;
        
        /// <summary>
        /// mSetPassword holds the expected sequence; mGivPassword is the window of the latest taps
        /// and never grows longer than mSetPassword.
        /// </summary>
        private List<LastMovement> mSetPassword;
        private List<LastMovement> mGivPassword;

        private RoughOrientation orientation;

        private LastMovement movement;

        private RoughOrientation Orientation
        {
            set
            {
                orientation = value;
            }
            get
            {
                return orientation;
            }
        }

        private LastMovement Movement
        {
            set
            {
                movement = value;
            }
            get
            {
                return movement;
            }
        }

        public MainPage()
        {
            this.InitializeComponent();

            // Required keeps this page instance across navigation, so the lists and the
            // calibration survive a return to the page.
            this.NavigationCacheMode = NavigationCacheMode.Required;
            this.mSetPassword = new List<LastMovement>();
            this.mGivPassword = new List<LastMovement>();

            this.SetPassword();

            this.dGravX = 0.0f;
            this.dGravY = 0.0f;
            this.dGravZ = 0.0f;

            // Without a sensor the handler is never attached, so Movement stays None and taps
            // cannot match the stored sequence, which contains no None.
            this.accelerometer = Accelerometer.GetDefault();
            if (this.accelerometer != null)
                this.accelerometer.ReadingChanged += new TypedEventHandler<Accelerometer, AccelerometerReadingChangedEventArgs>(this.accelerometer_ReadingChanged);
        }
        private async void accelerometer_ReadingChanged(Accelerometer sender, Windows.Devices.Sensors.AccelerometerReadingChangedEventArgs args)
        {
            // Readings arrive off the UI thread; running the update on the dispatcher keeps these
            // field writes on the same thread as the tap handlers that read them.
            await Dispatcher.RunAsync(Windows.UI.Core.CoreDispatcherPriority.Normal, () =>
            {
                double dValX;
                double dValY;
                double dValZ;
                // Example: after calibrating at X 0.1, Y -0.9, a later reading of X 0.5, Y -0.9
                // gives dValX 0.4 and dValY 0, so Movement becomes Right.
                dValX = args.Reading.AccelerationX + this.dGravX;
                dValY = args.Reading.AccelerationY + this.dGravY;
                dValZ = args.Reading.AccelerationZ + this.dGravZ;

                dLastX = args.Reading.AccelerationX;
                dLastY = args.Reading.AccelerationY;
                dLastZ = args.Reading.AccelerationZ;

                // X is chosen only when its magnitude is strictly larger than Y's and above 0.25;
                // equal magnitudes fall through to None.
                if ((Math.Abs(dValX) > Math.Abs(dValY)) && Math.Abs(dValX) > Constants.MotionThreshold)
                {
                    if (dValX > 0.0f)
                        Movement = LastMovement.Right;
                    else
                        Movement = LastMovement.Left;

                }
                else if ((Math.Abs(dValY) > Math.Abs(dValX)) && Math.Abs(dValY) > Constants.MotionThreshold)
                {
                    // Positive Y maps to Down and negative Y to Up.
                    if ((dValY > 0.0f))
                        Movement = LastMovement.Down;
                    else
                        Movement = LastMovement.Up;
                }
                else
                {
                    Movement = LastMovement.None;
                }

            });

        }

        /// <summary>
        /// Wird aufgerufen, wenn diese Seite in einem Rahmen angezeigt werden soll.
        /// </summary>
        /// <param name="e">Ereignisdaten, die beschreiben, wie diese Seite erreicht wurde.
        /// Dieser Parameter wird normalerweise zum Konfigurieren der Seite verwendet.</param>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        private void Container_Tapped(object sender, TappedRoutedEventArgs e)
        {
            // Each tap records the direction of the most recent reading, so the device must be
            // held off the calibrated pose in the wanted direction while tapping.
            this.AddMovement();

            // The check runs only once the window is full; the first differing position ends it
            // without unlocking.
            if (this.mGivPassword.Count == this.mSetPassword.Count)
            {
                for (int i = 0; i < this.mSetPassword.Count; i++)
                {
                    if (this.mSetPassword[i] != this.mGivPassword[i])
                        return;
                }
                this.Unlock();
            }
        }                
            
        private void Container_DoubleTapped(object sender, DoubleTappedRoutedEventArgs e)
        {
            // The return value is ignored; the result is kept in Orientation.
            this.CalcOrientation(this.dLastX, this.dLastY, this.dLastZ);
            // Negating the current raw reading makes later calibrated values start near zero in
            // this pose, with gravity included in the offset.
            dGravX = -1.0f*this.dLastX;
            dGravY = -1.0f * this.dLastY;
            dGravZ = -1.0f * this.dLastZ;
            
        }

        private RoughOrientation CalcOrientation(double dValX, double dValY, double dValZ)
        {

            RoughOrientation ro = RoughOrientation.None;

            // Axes are tested in the order Y, X, Z against 0.8, and the first one past the
            // threshold wins; for example, Y at -0.95 gives Down even if X is also past 0.8.
            if (this.dLastY < -Constants.GravThreshold)
                ro = RoughOrientation.Down;
            else if (this.dLastY > Constants.GravThreshold)
                ro = RoughOrientation.Up;
            else if (this.dLastX < -Constants.GravThreshold)
                ro = RoughOrientation.Left;
            else if (this.dLastX > Constants.GravThreshold)
                ro = RoughOrientation.Right;
            else if (this.dLastZ < -Constants.GravThreshold)
                ro = RoughOrientation.Forward;
            else if (this.dLastZ > Constants.GravThreshold)
                ro = RoughOrientation.Back;
            else
                ro = RoughOrientation.None;

            this.Orientation = ro;

            return ro;
        }

        private void SetPassword()
        {
            // Clearing first lets this run again without doubling the stored code of Left, Right,
            // Left, Up.
            this.mSetPassword.Clear();           
            this.mSetPassword.Add(LastMovement.Left);
            this.mSetPassword.Add(LastMovement.Right);
            this.mSetPassword.Add(LastMovement.Left);
            this.mSetPassword.Add(LastMovement.Up);
        }
        private void AddMovement()
        {
            // Example: taps giving Up, Left, Right, Left leave a full window with no match; a
            // fifth tap giving Up drops the first Up and leaves Left, Right, Left, Up, which
            // unlocks.
            if (this.mGivPassword.Count == this.mSetPassword.Count)
                this.mGivPassword.RemoveAt(0);
            this.mGivPassword.Add(this.movement);

            // Debug
            PassList.Text = "";
            
            // The displayed list is rebuilt from the window on every tap; None entries are counted
            // but print nothing.
            for (int i = 0; i < this.mGivPassword.Count; i++)
            {
                switch (this.mGivPassword[i])
                {
                    case LastMovement.Down:
                        PassList.Text += "Down ";
                        break;
                    case LastMovement.Up:
                        PassList.Text += "Up ";
                        break;
                    case LastMovement.Left:
                        PassList.Text += "Left ";
                        break;
                    case LastMovement.Right:
                        PassList.Text += "Right ";
                        break;
                }
            }
        }
        private void Unlock()
        {
            // Unlocking only swaps the background image; the window keeps filling on later taps
            // and can match again.
            BackgroundImage.Source = new BitmapImage(new Uri("ms-appx:///Assets/UnlockedScreen.png", UriKind.Absolute));
        }
    }
}
