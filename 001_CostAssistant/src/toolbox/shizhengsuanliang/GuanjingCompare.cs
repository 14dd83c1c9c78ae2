using System;
using System.Collections.Generic;

namespace costassistant.toolbox.shizhengsuanliang
{
    class GuanjingCompare : IComparer<string>
    {
        public int Compare(string guanjin1, string guanjin2)
        {
            int a = 0;
            try
            {

                // Compares the digits after the first two characters; any parse failure leaves 0,
                // so unreadable labels sort as equal.
                a = int.Parse(guanjin1.Substring(2)) - int.Parse(guanjin2.Substring(2));

            }
            catch (Exception e)
            {

            }
            return a;
        }
    }
}
