/*
 * Runs an eight-point pattern lock on one page: when the pointer enters a point, the page records
 * the point's number, restyles the points and connecting tracks, and checks whether the recent
 * entries match a fixed sequence. Each ItemN handler first rejects the entry if the previous point
 * (iLastNum) is one its guard lists. It then turns every point and track on or off, and calls
 * AddNumber before TryUnlock, so the comparison sees the new entry. AddNumber keeps iGivPassword
 * as a sliding window of at most iSetPassword.Count entries, and TryUnlock calls Unlock once that
 * window equals the set sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.System.Threading;
using Windows.UI;
using Windows.UI.Text;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Navigation;
using Windows.UI.Xaml.Shapes;
using Windows.ApplicationModel.Resources;

namespace ComboUnlock
{
    public sealed partial class MainPage : Page
    {
        /// <summary>
        /// Entered point numbers, oldest first; AddNumber caps the list at iSetPassword.Count
        /// entries by dropping the oldest.
        /// </summary>
        private List<int> iGivPassword;
        /// <summary>
        /// The sequence to match, filled by SetPassword; its length also sets how many recent
        /// entries iGivPassword keeps.
        /// </summary>
        private List<int> iSetPassword;
        /// <summary>
        /// Number of the point entered last, 0 before any entry; no handler's guard lists 0, so the
        /// first entry is accepted at any point.
        /// </summary>
        private int iLastNum;
        /// <summary>
        /// Foreground for points that TurnOn marks; myGray below is the TurnOff foreground.
        /// </summary>
        private Windows.UI.Color myBlue = Windows.UI.Color.FromArgb(255, 0, 120, 215);
        private Windows.UI.Color myGray = Windows.UI.Color.FromArgb(255, 118, 118, 118);

        // Constructor
        public MainPage()
        {
            this.InitializeComponent();
            // Required keeps this page instance when navigating away, so the entered sequence and
            // the current styling are still there on return.
            NavigationCacheMode = NavigationCacheMode.Required;
            // Inicializace listů
            iGivPassword = new List<int>();
            iSetPassword = new List<int>();
            // Must run after both lists are created, because SetPassword clears and fills
            // iSetPassword.
            SetPassword();
            iLastNum = 0;
            // Each point's handler is also registered on its own point with handledEventsToo set
            // to true, so it runs even when the entry was handled. The handler then runs twice for
            // one entry, and its guard on iLastNum drops the second call.
            Item1.AddHandler(PointerEnteredEvent, new PointerEventHandler(Item1_PointerEntered), true);
            Item2.AddHandler(PointerEnteredEvent, new PointerEventHandler(Item2_PointerEntered), true);
            Item3.AddHandler(PointerEnteredEvent, new PointerEventHandler(Item3_PointerEntered), true);
            Item4.AddHandler(PointerEnteredEvent, new PointerEventHandler(Item4_PointerEntered), true);
            Item5.AddHandler(PointerEnteredEvent, new PointerEventHandler(Item5_PointerEntered), true);
            Item6.AddHandler(PointerEnteredEvent, new PointerEventHandler(Item6_PointerEntered), true);
            Item7.AddHandler(PointerEnteredEvent, new PointerEventHandler(Item7_PointerEntered), true);
            Item8.AddHandler(PointerEnteredEvent, new PointerEventHandler(Item8_PointerEntered), true);
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        private void SetPassword()
        {
            /*
             * 1
             * 2   3
             * 4   5
             * 6   7
             *   8
             */
            // Zde je heslo, které je dané.
            iSetPassword.Clear();
            // With the layout above, 1,2,3,6,7,6 can be entered in full: 2's guard accepts 1 as
            // previous, 3 accepts 2, 6 accepts 3, 7 accepts 6 and 6 accepts 7; a point may appear
            // twice, just not twice in a row.
            iSetPassword.Add(1);
            iSetPassword.Add(2);
            iSetPassword.Add(3);
            iSetPassword.Add(6);
            iSetPassword.Add(7);
            iSetPassword.Add(6);
        }

        /// <summary>
        /// Once the window is full, the oldest entry is removed before the new one is added, so
        /// after entries 8,1,2,3,6,7,6 the list holds 1,2,3,6,7,6. It also sets iLastNum, which the
        /// next handler's guard reads.
        /// </summary>
        private void AddNumber(int iNewNum)
        {
            // Funkce na přidání položek do listu hesla
            if (iGivPassword.Count == iSetPassword.Count)
                iGivPassword.RemoveAt(0);
            iGivPassword.Add(iNewNum);
            iLastNum = iNewNum;
        }

        private void Unlock()
        {
            // Funkce Unlock, která přenastaví nastavenou klávesnici odemčené kašny
            Canvas.SetZIndex(BackgroundImage, 5);
            // ZIndex 5 draws BackgroundImage above any sibling in its Canvas with a lower ZIndex,
            // and the new BitmapImage loads UnlockedScreen.png from the app package.
            BackgroundImage.Source = new BitmapImage(new Uri("ms-appx:///Assets/UnlockedScreen.png", UriKind.Absolute));
        }

        private void TryUnlock()
        {
            // Funkce pro porovnání položků v listech aby se kašna odemkla, dělá to tak, že 
            // prochází jednotlivé položky, které jsou v listech uložené, jsou stejné, tak funkci 
            // nevypíše nic, jsou rozdílné, tak vyvolá událost return, čili se nevykoná a program opustí. 
            // Pokud je to soulad, tak se vykoná funkce Unlock. 
            if (iGivPassword.Count == iSetPassword.Count)
            {
                // Runs only when the window is full; shorter input is left to grow. It compares
                // position by position, oldest entry against the first set number, so 2,3,6,7,6,1
                // fails at index 0 even though it holds the same numbers.
                for (int i = 0; i < iSetPassword.Count; i++)
                {
                    if (iSetPassword[i] != iGivPassword[i])
                    {
                        return;
                    }
                }
                // Reached only when all six positions match.
                Unlock();
            }
        }

        // Funkce TurnOn kvůli tomu, že je otazníky zakrýváme skrze jejich stylováním
        private void TurnOn(TextBlock tb)
        {
            // A new brush is created on each call; the blue colour and bold weight together mark a
            // point as on.
            tb.Foreground = new SolidColorBrush(myBlue);
            tb.FontWeight = FontWeights.Bold;
        }

        private void TurnOn(Rectangle rec)
        {
            // Full opacity marks a track as on; TurnOff below dims it again.
            rec.Opacity = 1.0;
        }

        private void TurnOff(TextBlock tb)
        {
            tb.Foreground = new SolidColorBrush(myGray);
            tb.FontWeight = FontWeights.Normal;
        }

        private void TurnOff(Rectangle rec)
        {
            // TrackCenter disappears completely when off, while the other tracks stay dimmed at
            // 0.55. The check compares the XAML Name, so renaming that rectangle would make it dim
            // instead of vanish.
            if (rec.Name == "TrackCenter")
                rec.Opacity = 0;
            else
                rec.Opacity = 0.55;
        }

        // Funkce tvořící vzhled klávesnice
        private void Item1_PointerEntered(object sender, PointerRoutedEventArgs e)
        {
            // Refuses entry after 1 itself, 5 or 7. Refusing a repeat of the same point is also
            // what discards the duplicate call from the double registration.
            if (iLastNum == 1 ||
                iLastNum == 5 ||
                iLastNum == 7)
                return;
            // After 1, points 2, 3, 4, 6 and 8 are turned on and 1, 5 and 7 off. These are the
            // same points whose own guards accept 1 as previous, so the highlighted points show
            // exactly what may be entered next.
            TurnOff(Item1);
            TurnOn(Item2);
            TurnOn(Item3);
            TurnOn(Item4);
            TurnOff(Item5);
            TurnOn(Item6);
            TurnOff(Item7);
            TurnOn(Item8);
            // Entering 1, 3, 6 or 8 turns on every diagonal and the centre track, while entering
            // 2, 4, 5 or 7 turns them all off.
            TurnOn(TrackTopLeftD);
            TurnOn(TrackBottomLeftD);
            TurnOn(TrackTopRightD);
            TurnOn(TrackBottomRightD);
            TurnOn(TrackCenter);
            TurnOn(TrackTopLeftH);
            TurnOff(TrackBottomLeftH);
            TurnOff(TrackTopRightH);
            TurnOff(TrackBottomRightH);
            TurnOn(TrackTopLeftV);
            TurnOff(TrackBottomLeftV);
            TurnOff(TrackTopRightV);
            TurnOff(TrackBottomRightV);
            // AddNumber must come before TryUnlock so the comparison includes this entry.
            AddNumber(1);
            TryUnlock();
        }

        private void Item2_PointerEntered(object sender, PointerRoutedEventArgs e)
        {
            // Point 2 accepts only 1 or 3 as the previous point (or 0 at the start).
            if (iLastNum == 2 ||
                iLastNum == 4 ||
                iLastNum == 5 ||
                iLastNum == 6 ||
                iLastNum == 7 ||
                iLastNum == 8)
                    return;
            // Only 1 and 3 are turned on, which matches the only guards that accept 2 as previous.
            TurnOn(Item1);
            TurnOff(Item2);
            TurnOn(Item3);
            TurnOff(Item4);
            TurnOff(Item5);
            TurnOff(Item6);
            TurnOff(Item7);
            TurnOff(Item8);
            TurnOff(TrackTopLeftD);
            TurnOff(TrackBottomLeftD);
            TurnOff(TrackTopRightD);
            TurnOff(TrackBottomRightD);
            TurnOff(TrackCenter);
            TurnOn(TrackTopLeftH);
            TurnOff(TrackBottomLeftH);
            TurnOn(TrackTopRightH);
            TurnOff(TrackBottomRightH);
            TurnOff(TrackTopLeftV);
            TurnOff(TrackBottomLeftV);
            TurnOff(TrackTopRightV);
            TurnOff(TrackBottomRightV);
            AddNumber(2);
            TryUnlock();
        }

        private void Item3_PointerEntered(object sender, PointerRoutedEventArgs e)
        {
            // Refuses entry after 3 itself, 4 or 7; those are the points left off when 3 styles
            // the board.
            if (iLastNum == 3 ||
                iLastNum == 4 ||
                iLastNum == 7)
                return;
            // Turns on 1, 2, 5, 6 and 8, each of which accepts 3 as previous.
            TurnOn(Item1);
            TurnOn(Item2);
            TurnOff(Item3);
            TurnOff(Item4);
            TurnOn(Item5);
            TurnOn(Item6);
            TurnOff(Item7);
            TurnOn(Item8);
            TurnOn(TrackTopLeftD);
            TurnOn(TrackBottomLeftD);
            TurnOn(TrackTopRightD);
            TurnOn(TrackBottomRightD);
            TurnOn(TrackCenter);
            TurnOff(TrackTopLeftH);
            TurnOff(TrackBottomLeftH);
            TurnOn(TrackTopRightH);
            TurnOff(TrackBottomRightH);
            TurnOff(TrackTopLeftV);
            TurnOff(TrackBottomLeftV);
            TurnOn(TrackTopRightV);
            TurnOff(TrackBottomRightV);
            AddNumber(3);
            TryUnlock();
        }

        private void Item4_PointerEntered(object sender, PointerRoutedEventArgs e)
        {
            // Point 4 accepts only 1 or 6 as the previous point, so it has the narrowest guard
            // along with 5 and 7.
            if (iLastNum == 4 ||
                iLastNum == 2 ||
                iLastNum == 3 ||
                iLastNum == 5 ||
                iLastNum == 7 ||
                iLastNum == 8)
                return;
            // Only 1 and 6 are turned on, and both tracks ending in V on the left side are lit.
            TurnOn(Item1);
            TurnOff(Item2);
            TurnOff(Item3);
            TurnOff(Item4);
            TurnOff(Item5);
            TurnOn(Item6);
            TurnOff(Item7);
            TurnOff(Item8);
            TurnOff(TrackTopLeftD);
            TurnOff(TrackBottomLeftD);
            TurnOff(TrackTopRightD);
            TurnOff(TrackBottomRightD);
            TurnOff(TrackCenter);
            TurnOff(TrackTopLeftH);
            TurnOff(TrackBottomLeftH);
            TurnOff(TrackTopRightH);
            TurnOff(TrackBottomRightH);
            TurnOn(TrackTopLeftV);
            TurnOn(TrackBottomLeftV);
            TurnOff(TrackTopRightV);
            TurnOff(TrackBottomRightV);
            AddNumber(4);
            TryUnlock();
        }

        private void Item5_PointerEntered(object sender, PointerRoutedEventArgs e)
        {
            // Point 5 accepts only 3 or 8 as the previous point.
            if (iLastNum == 5 ||
                iLastNum == 1 ||
                iLastNum == 2 ||
                iLastNum == 4 ||
                iLastNum == 6 ||
                iLastNum == 7)
                return;
            // Turns on 3 and 8, the only points whose guards accept 5 as previous.
            TurnOff(Item1);
            TurnOff(Item2);
            TurnOn(Item3);
            TurnOff(Item4);
            TurnOff(Item5);
            TurnOff(Item6);
            TurnOff(Item7);
            TurnOn(Item8);
            TurnOff(TrackTopLeftD);
            TurnOff(TrackBottomLeftD);
            TurnOff(TrackTopRightD);
            TurnOff(TrackBottomRightD);
            TurnOff(TrackCenter);
            TurnOff(TrackTopLeftH);
            TurnOff(TrackBottomLeftH);
            TurnOff(TrackTopRightH);
            TurnOff(TrackBottomRightH);
            TurnOff(TrackTopLeftV);
            TurnOff(TrackBottomLeftV);
            TurnOn(TrackTopRightV);
            TurnOn(TrackBottomRightV);
            AddNumber(5);
            TryUnlock();
        }

        private void Item6_PointerEntered(object sender, PointerRoutedEventArgs e)
        {
            // Refuses entry after 6 itself, 2 or 5, so in the set sequence both 3→6 and 7→6 are
            // allowed.
            if (iLastNum == 6 ||
                iLastNum == 2 ||
                iLastNum == 5)
                return;
            // Turns on 1, 3, 4, 7 and 8; 7 is on here, which is what lets the set sequence
            // continue from 6 to 7.
            TurnOn(Item1);
            TurnOff(Item2);
            TurnOn(Item3);
            TurnOn(Item4);
            TurnOff(Item5);
            TurnOff(Item6);
            TurnOn(Item7);
            TurnOn(Item8);
            TurnOn(TrackTopLeftD);
            TurnOn(TrackBottomLeftD);
            TurnOn(TrackTopRightD);
            TurnOn(TrackBottomRightD);
            TurnOn(TrackCenter);
            TurnOff(TrackTopLeftH);
            TurnOn(TrackBottomLeftH);
            TurnOff(TrackTopRightH);
            TurnOff(TrackBottomRightH);
            TurnOff(TrackTopLeftV);
            TurnOn(TrackBottomLeftV);
            TurnOff(TrackTopRightV);
            TurnOff(TrackBottomRightV);
            AddNumber(6);
            TryUnlock();
        }

        private void Item7_PointerEntered(object sender, PointerRoutedEventArgs e)
        {
            // Point 7 accepts only 6 or 8 as the previous point.
            if (iLastNum == 7 ||
                iLastNum == 1 ||
                iLastNum == 2 ||
                iLastNum == 3 ||
                iLastNum == 4 ||
                iLastNum == 5)
                return;
            // Turns on 6 and 8, the only points whose guards accept 7 as previous; 6 being on
            // allows the final 7→6 step of the set sequence.
            TurnOff(Item1);
            TurnOff(Item2);
            TurnOff(Item3);
            TurnOff(Item4);
            TurnOff(Item5);
            TurnOn(Item6);
            TurnOff(Item7);
            TurnOn(Item8);
            TurnOff(TrackTopLeftD);
            TurnOff(TrackBottomLeftD);
            TurnOff(TrackTopRightD);
            TurnOff(TrackBottomRightD);
            TurnOff(TrackCenter);
            TurnOff(TrackTopLeftH);
            TurnOn(TrackBottomLeftH);
            TurnOff(TrackTopRightH);
            TurnOn(TrackBottomRightH);
            TurnOff(TrackTopLeftV);
            TurnOff(TrackBottomLeftV);
            TurnOff(TrackTopRightV);
            TurnOff(TrackBottomRightV);
            AddNumber(7);
            TryUnlock();
        }

        private void Item8_PointerEntered(object sender, PointerRoutedEventArgs e)
        {
            // Refuses entry after 8 itself, 2 or 4.
            if (iLastNum == 8 ||
                iLastNum == 2 ||
                iLastNum == 4)
                return;
            // Turns on 1, 3, 5, 6 and 7, each of which accepts 8 as previous.
            TurnOn(Item1);
            TurnOff(Item2);
            TurnOn(Item3);
            TurnOff(Item4);
            TurnOn(Item5);
            TurnOn(Item6);
            TurnOn(Item7);
            TurnOff(Item8);
            TurnOn(TrackTopLeftD);
            TurnOn(TrackBottomLeftD);
            TurnOn(TrackTopRightD);
            TurnOn(TrackBottomRightD);
            TurnOn(TrackCenter);
            TurnOff(TrackTopLeftH);
            TurnOff(TrackBottomLeftH);
            TurnOff(TrackTopRightH);
            TurnOn(TrackBottomRightH);
            TurnOff(TrackTopLeftV);
            TurnOff(TrackBottomLeftV);
            TurnOff(TrackTopRightV);
            TurnOn(TrackBottomRightV);
            // As in every handler, the entry is recorded and checked only after the styling, so a
            // matching final entry shows this styling under the unlocked image.
            AddNumber(8);
            TryUnlock();
        }
    }
}
