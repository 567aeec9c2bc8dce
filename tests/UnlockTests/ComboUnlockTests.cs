/*
 * Drives the ComboUnlock app through Phone.Run with a trail of PointerEntered events on elements
 * named Item1 and up, then checks the printed windows. The tests cover when the trail unlocks,
 * that points which cannot follow are ignored, and which items and tracks light up.
 */
using System.Linq;
using ComboUnlock;
using Xunit;

namespace UnlockTests
{
    public class ComboUnlockTests
    {
        private const string Unlocked = "BackgroundImage Source=ms-appx:///Assets/UnlockedScreen.png ZIndex=5";
        private const string Blue = "Text=\"\" Foreground=#FF0078D7 FontWeight=700";
        private const string Gray = "Text=\"\" Foreground=#FF767676 FontWeight=400";

        /// <summary>
        /// Each point becomes a 'PointerEntered ItemN' line, so the result holds the launch window
        /// and then one window per point: Trace(1, 2, 3) gives four.
        /// </summary>
        private static string[] Trace(params int[] points)
        {
            return Phone.Run(App.Main, points.Select(p => "PointerEntered Item" + p).ToArray());
        }

        [Fact]
        public void TheTrailUnlocksOnItsSixthPoint()
        {
            string[] windows = Trace(1, 2, 3, 6, 7, 6);

            Assert.Equal(7, windows.Length);
            Assert.All(windows.Take(6), w => Assert.DoesNotContain("ZIndex=5", w));
            Assert.Contains(Unlocked, windows[6]);
        }

        [Fact]
        public void APointThatCannotFollowIsIgnored()
        {
            string[] windows = Trace(1, 5, 2, 3, 6, 7, 6);

            // Entering 5 right after 1 leaves the window exactly as it was after 1, and 1, 2, 3,
            // 6, 7, 6 around it still unlocks. Ending on 8 instead of 6 stays locked.
            Assert.Equal(windows[1], windows[2]);
            Assert.Contains(Unlocked, windows.Last());
            Assert.DoesNotContain("ZIndex=5", Trace(1, 2, 3, 6, 7, 8).Last());
        }

        [Fact]
        public void EnteringAPointLightsWhatCanFollowIt()
        {
            string[] windows = Trace(1, 2, 3);

            foreach (int point in new[] { 2, 3, 4, 6, 8 })
                Assert.Contains("Item" + point + " " + Blue, windows[1]);
            foreach (int point in new[] { 1, 5, 7 })
                Assert.Contains("Item" + point + " " + Gray, windows[1]);
            // windows[1] and windows[2] are the windows after points 1 and 2: the centre track is
            // fully visible after point 1 and hidden after point 2, when the ten listed tracks
            // show at 0.55.
            Assert.Contains("TrackCenter Opacity=1\n", windows[1]);
            Assert.Contains("TrackCenter Opacity=0\n", windows[2]);
            foreach (string track in new[] { "TopLeftV", "BottomLeftV", "TopRightV", "BottomRightV", "BottomLeftH", "BottomRightH", "TopLeftD", "TopRightD", "BottomLeftD", "BottomRightD" })
                Assert.Contains("Track" + track + " Opacity=0.55\n", windows[2]);
            Assert.Contains("Item3 " + Gray, windows[3]);
        }
    }
}
