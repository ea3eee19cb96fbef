// Stand-in for the Heyzap ad network, not its SDK: showing an interstitial prints that one was shown.
using System;

namespace Heyzap
{
    public static class Interstitial
    {
        public static int shown;

        public static void Show()
        {
            shown++;
            Console.WriteLine("[ad] interstitial shown");
        }
    }
}
