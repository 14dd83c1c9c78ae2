using System;
using System.Collections.Generic;

namespace costassistant.toolbox.shizhengsuanliang
{
    class GuanjingCompare : IComparer<string>
    {
        public int Compare(string guanjin1, string guanjin2)
        {
            int result = 0;
            try
            {

                // Compares the digits after the first two characters. A label without such digits
                // sorts after those with them, and such labels sort by their text, so the order
                // stays consistent.
                int n1, n2;
                bool p1 = int.TryParse(guanjin1.Length > 2 ? guanjin1.Substring(2) : null, out n1);
                bool p2 = int.TryParse(guanjin2.Length > 2 ? guanjin2.Substring(2) : null, out n2);
                result = p1 && p2 ? n1 - n2 : p1 != p2 ? (p1 ? -1 : 1) : string.CompareOrdinal(guanjin1, guanjin2);

            }
            catch (Exception e)
            {

            }
            return result;
        }
    }
}
