/*
 * Feeds the MotionUnlock app accelerometer readings and taps on Container, then checks the printed
 * windows. The tests cover unlocking after Left, Right, Left, Up taps measured from the
 * double-tapped rest position, the PassList of tapped moves, and a phone with no sensor.
 */
using System;
using System.Linq;
using MotionUnlock;
using Xunit;

namespace UnlockTests
{
    public class MotionUnlockTests
    {
        private const string Rest = "Reading 0.3 0.1 -0.9";
        /// <summary>
        /// Measured from Rest (X 0.3, Y 0.1), Left moves X by -0.5 and Right by +0.4, Up moves Y by
        /// -0.6 and Down by +0.5; Z stays -0.9 throughout.
        /// </summary>
        private const string Left = "Reading -0.2 0.1 -0.9";
        private const string Right = "Reading 0.7 0.1 -0.9";
        private const string Up = "Reading 0.3 -0.5 -0.9";
        private const string Down = "Reading 0.3 0.6 -0.9";
        private const string Tap = "Tapped Container";
        private const string DoubleTap = "DoubleTapped Container";
        private const string Unlocked = "BackgroundImage Source=ms-appx:///Assets/UnlockedScreen.png";

        private static string LastWindow(params string[] input)
        {
            return Phone.Run(App.Main, input).Last();
        }

        [Fact]
        public void TheSequenceUnlocksOnTheFourthTap()
        {
            string[] windows = Phone.Run(App.Main, Rest, DoubleTap, Left, Tap, Right, Tap, Left, Tap, Up, Tap);

            // Ten input lines give eleven windows, the first printed at launch; only the last,
            // after the fourth move's tap, is unlocked.
            Assert.Equal(11, windows.Length);
            Assert.All(windows.Take(10), w => Assert.DoesNotContain(Unlocked, w));
            Assert.Contains(Unlocked, windows[10]);
            Assert.Contains("PassList Text=\"Left Right Left Up \"", windows[10]);
        }

        [Fact]
        public void OnlyTheLastFourTapsAreCompared()
        {
            // A None tap inside the sequence keeps it locked, and leaves no word in the list.
            string window = LastWindow(Rest, DoubleTap, Left, Tap, Right, Tap, Rest, Tap, Left, Tap, Up, Tap);
            Assert.DoesNotContain(Unlocked, window);
            // Of the five taps only the last four (Right, None, Left, Up) count, so the first Left
            // has dropped out of the list.
            Assert.Contains("PassList Text=\"Right Left Up \"", window);
            // Moves before a full correct sequence don't stop it from unlocking.
            string[] windows = Phone.Run(App.Main, Rest, DoubleTap, Down, Tap, Left, Tap, Right, Tap, Left, Tap, Up, Tap);
            // windows[4] follows the fourth line, the tap on Down, so the list holds that one
            // word.
            Assert.Contains("PassList Text=\"Down \"", windows[4]);
            Assert.Contains(Unlocked, windows.Last());
        }

        [Fact]
        public void MovesAreMeasuredFromTheRestPosition()
        {
            // Without a double tap the rest reading counts as Right.
            Assert.Contains(Unlocked, LastWindow("Reading -0.5 0 -0.9", Tap, Rest, Tap, "Reading -0.5 0 -0.9", Tap, "Reading 0 -0.5 -0.9", Tap));
            // After a double tap there it counts as None.
            Assert.DoesNotContain(Unlocked, LastWindow(Rest, DoubleTap, Left, Tap, Rest, Tap, Left, Tap, Up, Tap));
            // Equal |X| and |Y| above the threshold count as None.
            Assert.Contains("PassList Text=\"Left Right Left \"", LastWindow(Rest, DoubleTap, Left, Tap, Right, Tap, Left, Tap, "Reading -0.2 -0.4 -0.9", Tap));
        }

        [Fact]
        public void APhoneWithoutAnAccelerometerStartsLocked()
        {
            Environment.SetEnvironmentVariable("ACCELEROMETER", "none");
            try
            {
                string[] windows = Phone.Run(App.Main, Left, Tap);
                // Two lines give three windows; with no sensor the Left reading reaches no
                // handler, so the tap cannot unlock.
                Assert.Equal(3, windows.Length);
                Assert.DoesNotContain(Unlocked, windows[2]);
            }
            finally
            {
                // Cleared so that later tests, which run one at a time in this process, launch
                // with a sensor again.
                Environment.SetEnvironmentVariable("ACCELEROMETER", null);
            }
        }
    }
}
