/*
 * Shared thresholds, in g, for classifying accelerometer movement and orientation.
 */
namespace MotionUnlock
{
    public class Constants
    {
        public static double MotionThreshold = 0.25;
        public static double GravThreshold = 0.8;
        public static double BetGravThreshold = 0.55;

    }
}
