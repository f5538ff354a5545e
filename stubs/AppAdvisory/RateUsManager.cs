// Stand-in for the rate-us prompt (AppAdvisory.VSRATE, not rebuilt): the prompt is only written out.
using System;

namespace AppAdvisory.VSRATE
{
    public static class RateUsManager
    {
        public static void ShowRateUsMessage()
        {
            Console.WriteLine("Rate us: prompt shown");
        }
    }
}
