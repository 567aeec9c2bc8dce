// Stand-in for the Windows Runtime: the types outside Windows.UI.Xaml that the apps call, and the
// phone's accelerometer, which the host feeds.
using System;
using System.Threading.Tasks;
using Windows.Foundation;

namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);
}

namespace Windows.UI
{
    public struct Color
    {
        private byte a;
        private byte r;
        private byte g;
        private byte b;

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { a = a, r = r, g = g, b = b };
        }

        public override string ToString()
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", this.a, this.r, this.g, this.b);
        }
    }
}

namespace Windows.UI.Text
{
    public struct FontWeight
    {
        public ushort Weight;
    }

    public static class FontWeights
    {
        public static FontWeight Bold
        {
            get { return new FontWeight { Weight = 700 }; }
        }

        public static FontWeight Normal
        {
            get { return new FontWeight { Weight = 400 }; }
        }
    }
}

namespace Windows.UI.Core
{
    public enum CoreDispatcherPriority
    {
        Normal
    }

    public class CoreDispatcher
    {
        /// <summary>
        /// The host's one thread is the UI thread, so the callback runs at once.
        /// </summary>
        public Task RunAsync(CoreDispatcherPriority priority, Action agileCallback)
        {
            agileCallback();
            return Task.CompletedTask;
        }
    }
}

namespace Windows.Devices.Sensors
{
    /// <summary>
    /// The phone's one sensor, fed by the host a reading at a time.
    /// </summary>
    public class Accelerometer
    {
        internal static Accelerometer Current;

        public event TypedEventHandler<Accelerometer, AccelerometerReadingChangedEventArgs> ReadingChanged;

        /// <summary>
        /// Returns the sensor the host set, or null; the platform looks up the device's default
        /// sensor itself and gives null only when there is none.
        /// </summary>
        public static Accelerometer GetDefault()
        {
            return Current;
        }

        internal void Feed(double x, double y, double z)
        {
            AccelerometerReading reading = new AccelerometerReading { AccelerationX = x, AccelerationY = y, AccelerationZ = z };
            this.ReadingChanged?.Invoke(this, new AccelerometerReadingChangedEventArgs { Reading = reading });
        }
    }

    public class AccelerometerReading
    {
        public double AccelerationX { get; internal set; }
        public double AccelerationY { get; internal set; }
        public double AccelerationZ { get; internal set; }
    }

    public class AccelerometerReadingChangedEventArgs
    {
        public AccelerometerReading Reading { get; internal set; }
    }
}

namespace Windows.ApplicationModel
{
    public class SuspendingEventArgs
    {
        public SuspendingOperation SuspendingOperation { get; } = new SuspendingOperation();
    }

    public class SuspendingOperation
    {
        public SuspendingDeferral GetDeferral()
        {
            return new SuspendingDeferral();
        }
    }

    public class SuspendingDeferral
    {
        /// <summary>
        /// Empty here; on the platform Complete tells the system that the app's suspend work is
        /// finished.
        /// </summary>
        public void Complete()
        {
        }
    }
}

namespace Windows.ApplicationModel.Activation
{
    public enum ApplicationExecutionState
    {
        NotRunning,
        Terminated
    }

    public class LaunchActivatedEventArgs
    {
        /// <summary>
        /// Both values are fixed here, so each launch looks like a first start with empty
        /// arguments; the platform fills them in from the actual launch.
        /// </summary>
        public string Arguments { get; } = "";
        public ApplicationExecutionState PreviousExecutionState { get; } = ApplicationExecutionState.NotRunning;
    }
}
