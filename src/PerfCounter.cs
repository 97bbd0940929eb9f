/*
 * Measures elapsed wall time with the Windows high-resolution performance counter. Start records a
 * tick count, and Finish converts the ticks since then into seconds.
 */
using System.Runtime.InteropServices;

namespace Client
{
	public struct PerfCounter
	{
		long _start;

		[DllImport("Kernel32.dll")]
		static extern bool QueryPerformanceCounter(ref long performanceCount);
		[DllImport("Kernel32.dll")]
		static extern bool QueryPerformanceFrequency(ref long frequency);

		public void Start()
		{
			_start = 0;
			QueryPerformanceCounter(ref _start);
		}

		/// <summary>
		/// Call Start first. Ticks are divided by the counter frequency, so 5,000,000 ticks at
		/// 10,000,000 per second returns 0.5 seconds.
		/// </summary>
		public float Finish()
		{
			var finish = 0L;
			QueryPerformanceCounter(ref finish);

			var freq = 0L;
			QueryPerformanceFrequency(ref freq);

			return (float)(finish - _start) / (float)freq;
		}
	}
}
