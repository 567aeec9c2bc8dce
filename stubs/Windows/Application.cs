// Stand-in for the Windows Runtime's Application: LoadComponent builds an embedded .xaml in place
// of the XAML runtime, and Start is the console host that plays the phone.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Activation;
using Windows.Devices.Sensors;
using Windows.UI.Xaml.Controls;

namespace Windows.UI.Xaml
{
    public class Application
    {
        private static readonly XNamespace xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public DebugSettings DebugSettings { get; } = new DebugSettings();

        public event EventHandler<SuspendingEventArgs> Suspending;

        protected virtual void OnLaunched(LaunchActivatedEventArgs args)
        {
        }

        /// <summary>
        /// Builds the .xaml embedded in the component's assembly: each element by its tag, its name
        /// set on it and on the component's field, its events handed to the component's methods.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XElement root;
            using (Stream stream = component.GetType().Assembly.GetManifestResourceStream(resourceLocator.AbsolutePath.TrimStart('/')))
                root = XElement.Load(stream);
            foreach (XElement child in root.Elements())
                ((Page)component).Content = Build(component, child, (UIElement)component);
        }

        private static UIElement Build(object component, XElement node, UIElement parent)
        {
            Type type = typeof(UIElement).Assembly.GetTypes().First(t => t.Name == node.Name.LocalName);
            UIElement element = (UIElement)Activator.CreateInstance(type);
            element.parent = parent;
            foreach (XAttribute attribute in node.Attributes())
            {
                if (attribute.Name == xaml + "Name")
                {
                    ((FrameworkElement)element).Name = attribute.Value;
                    component.GetType().GetField(attribute.Value, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, element);
                }
                else
                {
                    RoutedEvent routedEvent = EventNamed(attribute.Name.LocalName);
                    MethodInfo method = component.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    element.AddHandler(routedEvent, method.CreateDelegate(typeof(EventHandler<>).MakeGenericType(routedEvent.ArgsType), component), false);
                }
            }
            foreach (XElement child in node.Elements())
                ((Panel)element).Children.Add(Build(component, child, element));
            return element;
        }

        private static RoutedEvent EventNamed(string name)
        {
            return (RoutedEvent)typeof(UIElement).GetProperty(name + "Event")?.GetValue(null);
        }

        /// <summary>
        /// Launches the app in a fresh window, then takes a line of standard input at a time: an
        /// accelerometer reading or an event on a named element, printing the window after each.
        /// At the end of input the app is suspended. With ACCELEROMETER=none in the environment the
        /// phone has no sensor, and readings go nowhere.
        /// </summary>
        public static void Start(Action<object> callback)
        {
            Window.Current = new Window();
            Accelerometer.Current = Environment.GetEnvironmentVariable("ACCELEROMETER") == "none" ? null : new Accelerometer();
            callback(null);
            Application app = Current;
            app.OnLaunched(new LaunchActivatedEventArgs());
            PrintWindow();

            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                double[] values = words.Skip(1).Select(w => double.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out double v) ? v : double.NaN).ToArray();
                if (words.Length == 4 && words[0] == "Reading" && !values.Any(double.IsNaN))
                {
                    Accelerometer.Current?.Feed(values[0], values[1], values[2]);
                }
                else if (words.Length == 2 && EventNamed(words[0]) is RoutedEvent routedEvent
                    && NamedElements().FirstOrDefault(e => e.Name == words[1]) is FrameworkElement target)
                {
                    target.Raise(routedEvent);
                }
                else
                {
                    Console.WriteLine("? takes 'Reading X Y Z', or 'Tapped', 'DoubleTapped' or 'PointerEntered' and an element's name");
                    continue;
                }
                PrintWindow();
            }
            app.Suspending?.Invoke(app, new SuspendingEventArgs());
        }

        private static void PrintWindow()
        {
            Console.WriteLine("--");
            foreach (FrameworkElement element in NamedElements())
                Console.WriteLine(element.Name + element.Describe());
        }

        private static IEnumerable<FrameworkElement> NamedElements()
        {
            Page page = (Window.Current.Content as Frame)?.Content as Page;
            return Descendants(page?.Content).OfType<FrameworkElement>().Where(e => !string.IsNullOrEmpty(e.Name));
        }

        private static IEnumerable<UIElement> Descendants(UIElement element)
        {
            if (element == null)
                return Enumerable.Empty<UIElement>();
            IEnumerable<UIElement> children = (element as Panel)?.Children ?? Enumerable.Empty<UIElement>();
            return new[] { element }.Concat(children.SelectMany(Descendants));
        }
    }
}
