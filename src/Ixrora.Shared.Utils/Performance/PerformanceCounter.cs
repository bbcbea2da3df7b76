/*
 * High-resolution stopwatch built on the Windows performance counter functions. The constructor
 * reads the tick frequency, Start and Stop record raw tick counts, and Duration converts the
 * difference between them to seconds.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Ixrora.Shared.Utils.Performance
{
    /// <summary>
    /// Performance counter
    /// </summary>
    public class PerformanceCounter
    {
        [DllImport("Kernel32.dll", EntryPoint = "QueryPerformanceCounter", SetLastError = true)]
        private static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

        [DllImport("Kernel32.dll", EntryPoint = "QueryPerformanceFrequency")]
        private static extern bool QueryPerformanceFrequency(out long lpFrequency);

        private long startTime, stopTime;
        /// <summary>
        /// Ticks per second, read once at construction.
        /// </summary>
        private long freq;

        /// <summary>
        /// Constructor
        /// </summary>
        public PerformanceCounter()
        {
            // Because both values start at zero, Duration is 0 until Start or Stop is called.
            startTime = 0;
            stopTime = 0;

            if (QueryPerformanceFrequency(out freq) == false)
            {
                // high-performance counter not supported
                throw new Win32Exception();
            }
        }

        /// <summary>
        /// Стартует таймер
        /// </summary>
        public void Start()
        {
            QueryPerformanceCounter(out startTime);
        }

        /// <summary>
        /// Останавливает таймер
        /// </summary>
        public void Stop()
        {
            QueryPerformanceCounter(out stopTime);
        }

        /// <summary>
        /// Длительность
        /// </summary>
        public double Duration
        {
            // For example, 5,000,000 ticks elapsed at a frequency of 10,000,000 gives 0.5 seconds;
            // calling Stop before Start gives a negative value.
            get { return (double)(stopTime - startTime) / (double)freq; }
        }
    }
}
