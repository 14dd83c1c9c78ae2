/*
 * Computes a design-fee base price for a numeric amount from a fixed table of points. The
 * constructor fills a sorted dictionary, and getJijia only reads it, so that table is the one
 * piece of state the two members share. getJijia first returns an exact table value. Otherwise it
 * sends zero and negative amounts to 0, then picks the band whose two ends bracket the amount and
 * interpolates along the straight line between them. Amounts above the top point skip the table
 * and use a flat multiplier. Results from the table, from a band or from the flat rate are rounded
 * to six decimal places.
 */
using System;
using System.Collections.Generic;

namespace costassistant.dataManagement.feeStandard
{
    /// <summary>
    /// Design fee base price from a fixed table of (amount, base price) points. Values between two
    /// points are found by straight-line interpolation, and amounts above 2000000 use a flat rate.
    /// </summary>
    class GongchengshejiZhixianneicha
    {
        /// <summary>
        /// Amount-to-base-price points, ordered by amount. getJijia never searches this for
        /// neighbours; it reads each band's two ends by literal key. A point added here therefore
        /// changes only exact-match results until a band branch that uses it is written.
        /// </summary>
        SortedDictionary<double, double> gongchengshejiJijia = new SortedDictionary<double, double>();
        /// <summary>
        /// Adds the 20 table points. A duplicate key would make Add throw, and the empty catch
        /// would then leave only the points added before it. Later reads of the missing keys inside
        /// getJijia would then throw.
        /// </summary>
        public GongchengshejiZhixianneicha()
        {

            try
            {
                gongchengshejiJijia.Add(50, 2.7);
                gongchengshejiJijia.Add(100, 4.9);
                gongchengshejiJijia.Add(200, 9.0);
                gongchengshejiJijia.Add(500, 20.9);
                gongchengshejiJijia.Add(1000, 38.8);
                gongchengshejiJijia.Add(3000, 103.8);
                gongchengshejiJijia.Add(5000, 163.9);
                gongchengshejiJijia.Add(8000, 249.6);
                gongchengshejiJijia.Add(10000, 304.8);
                gongchengshejiJijia.Add(20000, 566.8);
                gongchengshejiJijia.Add(40000, 1054);
                gongchengshejiJijia.Add(60000, 1515.2);
                gongchengshejiJijia.Add(80000, 1960.1);
                gongchengshejiJijia.Add(100000, 2393.4);
                gongchengshejiJijia.Add(200000, 4450.8);
                gongchengshejiJijia.Add(400000, 8276.7);
                gongchengshejiJijia.Add(600000, 11897.5);
                gongchengshejiJijia.Add(800000, 15391.4);
                gongchengshejiJijia.Add(1000000, 18793.4);
                // This top point ends the last band. Any amount above it takes the flat-rate
                // branch instead.
                gongchengshejiJijia.Add(2000000, 34948.9);

            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Returns the base price for amount x. Exact points come straight from the table, and
        /// amounts strictly between 0 and 2000000 are interpolated between their bracketing points.
        /// Amounts above 2000000 use the flat rate, and x of 0 or less gives 0.
        /// </summary>
        public double getJijia(double x)
        {

            // y stays 0 until one of the return paths sets it, which is what the catch hands back.
            // Each band branch overwrites all four interpolation inputs before the single formula
            // after the chain.
            double y = 0;
            double x1 = 0, x2 = 0;
            double y1 = 0, y2 = 0;
            try
            {
                // This exact-key check must come first. Every band below uses strict comparisons,
                // so an amount equal to a table point, such as 100, matches no band and is served
                // only here; x = 100 gives 4.9.
                if (gongchengshejiJijia.ContainsKey(x))
                {
                    y = gongchengshejiJijia[x];

                    y = Math.Round(y, 6);

                    return y;
                }
                // Zero and negative amounts give 0 rather than being extrapolated from the first
                // band.
                if (x <= 0)
                {
                    y = 0;
                    return y;
                }
                // Below the first point, the band runs from the origin (0, 0) to (50, 2.7). For x
                // = 25: 0 + (2.7 - 0) / 50 * 25 = 1.35.
                if (x > 0 && x < 50)
                {
                    x1 = 0;
                    y1 = 0;
                    x2 = 50;
                    y2 = gongchengshejiJijia[50];

                }
                else
                    if (x > 50 && x < 100)
                    {
                        // For x = 75 this band gives 2.7 + (4.9 - 2.7) / 50 * 25 = 3.8.
                        x1 = 50;
                        y1 = gongchengshejiJijia[50];
                        x2 = 100;
                        y2 = gongchengshejiJijia[100];
                    }
                    else
                        if (x > 100 && x < 200)
                        {
                            // For x = 150: 4.9 + (9.0 - 4.9) / 100 * 50 = 6.95.
                            x1 = 100;
                            y1 = gongchengshejiJijia[100];
                            x2 = 200;
                            y2 = gongchengshejiJijia[200];
                        }
                        else
                            if (x > 200 && x < 500)
                            {
                                x1 = 200;
                                y1 = gongchengshejiJijia[200];
                                x2 = 500;
                                y2 = gongchengshejiJijia[500];
                            }
                            else
                                if (x > 500 && x < 1000)
                                {
                                    x1 = 500;
                                    y1 = gongchengshejiJijia[500];
                                    x2 = 1000;
                                    y2 = gongchengshejiJijia[1000];
                                }
                                else
                                    if (x > 1000 && x < 3000)
                                    {
                                        // Band widths differ, and each branch carries its own
                                        // width through x2 - x1. For x = 2000: 38.8 + (103.8 -
                                        // 38.8) / 2000 * 1000 = 71.3.
                                        x1 = 1000;
                                        y1 = gongchengshejiJijia[1000];
                                        x2 = 3000;
                                        y2 = gongchengshejiJijia[3000];
                                    }
                                    else
                                        if (x > 3000 && x < 5000)
                                        {
                                            x1 = 3000;
                                            y1 = gongchengshejiJijia[3000];
                                            x2 = 5000;
                                            y2 = gongchengshejiJijia[5000];
                                        }
                                        else
                                            if (x > 5000 && x < 8000)
                                            {
                                                // For x = 6000: 163.9 + 85.7 / 3000 * 1000 =
                                                // 192.4666…, which the final rounding turns into
                                                // 192.466667.
                                                x1 = 5000;
                                                y1 = gongchengshejiJijia[5000];
                                                x2 = 8000;
                                                y2 = gongchengshejiJijia[8000];
                                            }
                                            else
                                                if (x > 8000 && x < 10000)
                                                {
                                                    x1 = 8000;
                                                    y1 = gongchengshejiJijia[8000];
                                                    x2 = 10000;
                                                    y2 = gongchengshejiJijia[10000];
                                                }
                                                else
                                                    if (x > 10000 && x < 20000)
                                                    {
                                                        // For x = 15000: 304.8 + (566.8 - 304.8) / 10000 *
                                                        // 5000 = 435.8.
                                                        x1 = 10000;
                                                        y1 = gongchengshejiJijia[10000];
                                                        x2 = 20000;
                                                        y2 = gongchengshejiJijia[20000];
                                                    }
                                                    else
                                                        if (x > 20000 && x < 40000)
                                                        {
                                                            x1 = 20000;
                                                            y1 = gongchengshejiJijia[20000];
                                                            x2 = 40000;
                                                            y2 = gongchengshejiJijia[40000];
                                                        }
                                                        else
                                                            if (x > 40000 && x < 60000)
                                                            {
                                                                x1 = 40000;
                                                                y1 = gongchengshejiJijia[40000];
                                                                x2 = 60000;
                                                                y2 = gongchengshejiJijia[60000];
                                                            }
                                                            else
                                                                if (x > 60000 && x < 80000)
                                                                {
                                                                    x1 = 60000;
                                                                    y1 = gongchengshejiJijia[60000];
                                                                    x2 = 80000;
                                                                    y2 = gongchengshejiJijia[80000];
                                                                }
                                                                else
                                                                    if (x > 80000 && x < 100000)
                                                                    {
                                                                        x1 = 80000;
                                                                        y1 = gongchengshejiJijia[80000];
                                                                        x2 = 100000;
                                                                        y2 = gongchengshejiJijia[100000];
                                                                    }
                                                                    else
                                                                        if (x > 100000 && x < 200000)
                                                                        {
                                                                            // For x = 150000: 2393.4 + (4450.8 - 2393.4) /
                                                                            // 100000 * 50000 = 3422.1.
                                                                            x1 = 100000;
                                                                            y1 = gongchengshejiJijia[100000];
                                                                            x2 = 200000;
                                                                            y2 = gongchengshejiJijia[200000];
                                                                        }
                                                                        else
                                                                            if (x > 200000 && x < 400000)
                                                                            {
                                                                                x1 = 200000;
                                                                                y1 = gongchengshejiJijia[200000];
                                                                                x2 = 400000;
                                                                                y2 = gongchengshejiJijia[400000];
                                                                            }
                                                                            else
                                                                                if (x > 400000 && x < 600000)
                                                                                {
                                                                                    x1 = 400000;
                                                                                    y1 = gongchengshejiJijia[400000];
                                                                                    x2 = 600000;
                                                                                    y2 = gongchengshejiJijia[600000];
                                                                                }
                                                                                else
                                                                                    if (x > 600000 && x < 800000)
                                                                                    {
                                                                                        x1 = 600000;
                                                                                        y1 = gongchengshejiJijia[600000];
                                                                                        x2 = 800000;
                                                                                        y2 = gongchengshejiJijia[800000];
                                                                                    }
                                                                                    else
                                                                                        if (x > 800000 && x < 1000000)
                                                                                        {
                                                                                            x1 = 800000;
                                                                                            y1 = gongchengshejiJijia[800000];
                                                                                            x2 = 1000000;
                                                                                            y2 = gongchengshejiJijia[1000000];
                                                                                        }
                                                                                        else
                                                                                            if (x > 1000000 && x < 2000000)
                                                                                            {
                                                                                                // This is the last interpolated band. For x =
                                                                                                // 1500000: 18793.4 + (34948.9 - 18793.4) / 1000000 *
                                                                                                // 500000 = 26871.15.
                                                                                                x1 = 1000000;
                                                                                                y1 = gongchengshejiJijia[1000000];
                                                                                                x2 = 2000000;
                                                                                                y2 = gongchengshejiJijia[2000000];
                                                                                            }
                                                                                            else
                                                                                                if (x > 2000000)
                                                                                                {
                                                                                                    // Above the top point the table is not used, and the
                                                                                                    // price is simply x times 0.01039; x = 3000000 gives
                                                                                                    // 31170.
                                                                                                    y = x * 0.01039;
                                                                                                    y = Math.Round(y, 6);
                                                                                                    return y;
                                                                                                }

                // Straight-line interpolation between (x1, y1) and (x2, y2): the band's slope
                // times the distance past its lower end, added to the lower price. Every band
                // branch sets two distinct ends, so x2 - x1 is never zero after one of them runs.
                y = y1 + (y2 - y1) / (x2 - x1) * (x - x1);
                // Math.Round to six digits keeps results to six decimal places, and by default a
                // midpoint value goes to the even digit.
                y = Math.Round(y, 6);
                return y;
            }
            catch (Exception ex)
            {
                // Any exception returns y, which is still 0 wherever a table read can throw, so a
                // failed lookup yields 0 rather than an error.
                return y;
            }
        }
    }
}
