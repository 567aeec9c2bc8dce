// Stand-in for the Windows Runtime's XAML UI: the elements that the apps call. Nothing is drawn;
// each element describes itself for the host's printed window.
using System;
using System.Collections.Generic;
using System.Globalization;
using Windows.UI.Core;
using Windows.UI.Text;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Navigation;

namespace Windows.UI.Xaml
{
    public class DependencyObject
    {
        private static readonly CoreDispatcher dispatcher = new CoreDispatcher();

        public CoreDispatcher Dispatcher
        {
            get { return dispatcher; }
        }
    }

    public sealed class RoutedEvent
    {
        internal RoutedEvent(Type argsType)
        {
            this.ArgsType = argsType;
        }

        internal Type ArgsType { get; }
    }

    public class UIElement : DependencyObject
    {
        private readonly Dictionary<RoutedEvent, List<Delegate>> handlers = new Dictionary<RoutedEvent, List<Delegate>>();

        internal UIElement parent;
        internal int zIndex;

        public static RoutedEvent TappedEvent { get; } = new RoutedEvent(typeof(TappedRoutedEventArgs));
        public static RoutedEvent DoubleTappedEvent { get; } = new RoutedEvent(typeof(DoubleTappedRoutedEventArgs));
        public static RoutedEvent PointerEnteredEvent { get; } = new RoutedEvent(typeof(PointerRoutedEventArgs));

        public double Opacity { get; set; } = 1.0;

        /// <summary>
        /// No handler marks an event handled here, so every handler runs.
        /// </summary>
        public void AddHandler(RoutedEvent routedEvent, object handler, bool handledEventsToo)
        {
            if (!this.handlers.TryGetValue(routedEvent, out List<Delegate> list))
            {
                list = new List<Delegate>();
                this.handlers[routedEvent] = list;
            }
            list.Add((Delegate)handler);
        }

        /// <summary>
        /// Runs this element's handlers, then those of each parent up to the page, as the platform
        /// routes the event.
        /// </summary>
        internal void Raise(RoutedEvent routedEvent)
        {
            object args = Activator.CreateInstance(routedEvent.ArgsType);
            for (UIElement element = this; element != null; element = element.parent)
            {
                if (element.handlers.TryGetValue(routedEvent, out List<Delegate> list))
                {
                    foreach (Delegate handler in list.ToArray())
                        handler.DynamicInvoke(element, args);
                }
            }
        }

        internal virtual string Describe()
        {
            return "";
        }
    }

    public class FrameworkElement : UIElement
    {
        public string Name { get; set; }
    }

    public sealed class Window
    {
        public static Window Current { get; internal set; }

        public UIElement Content { get; set; }

        /// <summary>
        /// Empty here; on the platform Activate brings the window to the foreground and dismisses
        /// the splash screen.
        /// </summary>
        public void Activate()
        {
        }
    }

    public class DebugSettings
    {
        /// <summary>
        /// Setting this has no effect here, whereas the platform draws a frame-rate counter on
        /// screen.
        /// </summary>
        public bool EnableFrameRateCounter { get; set; }
    }
}

namespace Windows.UI.Xaml.Controls
{
    public class Page : FrameworkElement
    {
        public UIElement Content { get; set; }

        public NavigationCacheMode NavigationCacheMode { get; set; }

        protected internal virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }
    }

    public class Frame : FrameworkElement
    {
        public object Content { get; private set; }

        public int CacheSize { get; set; }

        public TransitionCollection ContentTransitions { get; set; }

        public event EventHandler<NavigationEventArgs> Navigated;

        public bool Navigate(Type sourcePageType, object parameter)
        {
            // Each call builds a new page and drops the parameter, whereas the platform passes it
            // in NavigationEventArgs.Parameter and can reuse cached pages.
            Page page = (Page)Activator.CreateInstance(sourcePageType);
            NavigationEventArgs e = new NavigationEventArgs();
            this.Content = page;
            page.OnNavigatedTo(e);
            this.Navigated?.Invoke(this, e);
            return true;
        }
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Canvas : Panel
    {
        public static void SetZIndex(UIElement element, int value)
        {
            element.zIndex = value;
        }
    }

    public class Image : FrameworkElement
    {
        public ImageSource Source { get; set; }

        internal override string Describe()
        {
            return " Source=" + (this.Source as BitmapImage)?.UriSource + " ZIndex=" + this.zIndex;
        }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";

        public Brush Foreground { get; set; }

        public FontWeight FontWeight { get; set; } = FontWeights.Normal;

        internal override string Describe()
        {
            return " Text=\"" + this.Text + "\" Foreground=" + (this.Foreground as SolidColorBrush)?.Color + " FontWeight=" + this.FontWeight.Weight;
        }
    }
}

namespace Windows.UI.Xaml.Shapes
{
    public class Rectangle : FrameworkElement
    {
        internal override string Describe()
        {
            return " Opacity=" + this.Opacity.ToString(CultureInfo.InvariantCulture);
        }
    }
}

namespace Windows.UI.Xaml.Media
{
    public class Brush
    {
    }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color)
        {
            this.Color = color;
        }

        public Color Color { get; }
    }

    public class ImageSource
    {
    }
}

namespace Windows.UI.Xaml.Media.Imaging
{
    public class BitmapImage : ImageSource
    {
        public BitmapImage(Uri uriSource)
        {
            this.UriSource = uriSource;
        }

        public Uri UriSource { get; }
    }
}

namespace Windows.UI.Xaml.Media.Animation
{
    public class Transition
    {
    }

    public class NavigationThemeTransition : Transition
    {
    }

    public class TransitionCollection : List<Transition>
    {
    }
}

namespace Windows.UI.Xaml.Navigation
{
    public enum NavigationCacheMode
    {
        Disabled,
        Required
    }

    public class NavigationEventArgs
    {
    }
}

namespace Windows.UI.Xaml.Input
{
    public delegate void PointerEventHandler(object sender, PointerRoutedEventArgs e);

    public class TappedRoutedEventArgs
    {
    }

    public class DoubleTappedRoutedEventArgs
    {
    }

    public class PointerRoutedEventArgs
    {
    }
}
