namespace CynoNo.Util {
    /// <summary>
    /// Series arithmetic for the affinity screens and chart zoom.
    /// </summary>
    public static class Math {
        // Pearson correlation of two series of one length; 0 when either is flat.
        public static double Correlation(double[] x, double[] y) {
            int n = System.Math.Min(x.Length, y.Length);
            double mx = 0, my = 0;
            for (int i = 0; i < n; i++) {
                mx += x[i];
                my += y[i];
            }
            mx /= n;
            my /= n;
            double sxy = 0, sxx = 0, syy = 0;
            for (int i = 0; i < n; i++) {
                sxy += (x[i] - mx) * (y[i] - my);
                sxx += (x[i] - mx) * (x[i] - mx);
                syy += (y[i] - my) * (y[i] - my);
            }
            return (sxx > 0 && syy > 0) ? sxy / System.Math.Sqrt(sxx * syy) : 0;
        }

        // Simple moving average over whole windows: one value per window, ending at each bar from period-1 on.
        public static double[] MovingAverage(double[] values, int period) {
            double[] result = new double[System.Math.Max(0, values.Length - period + 1)];
            double sum = 0;
            for (int i = 0; i < values.Length; i++) {
                sum += values[i];
                if (i >= period) sum -= values[i - period];
                if (i >= period - 1) result[i - period + 1] = sum / period;
            }
            return result;
        }

        // Changes from bar to bar.
        public static double[] Diff(double[] values) {
            double[] result = new double[System.Math.Max(0, values.Length - 1)];
            for (int i = 0; i < result.Length; i++)
                result[i] = values[i + 1] - values[i];
            return result;
        }

        // Scales a series to mean 0 and standard deviation 1 (a flat series becomes all 0).
        public static void Normalize(ref double[] values) {
            int n = values.Length;
            if (n == 0) return;
            double mean = 0, var = 0;
            foreach (double v in values) mean += v;
            mean /= n;
            foreach (double v in values) var += (v - mean) * (v - mean);
            double sd = System.Math.Sqrt(var / n);
            for (int i = 0; i < n; i++)
                values[i] = sd > 0 ? (values[i] - mean) / sd : 0;
        }

        public static int Pow2(int power) {
            return 1 << power;
        }

        // The smallest power of 2 that covers the value: 2^MaxPow2(n) >= n.
        public static int MaxPow2(int value) {
            int power = 0;
            while (Pow2(power) < value) power++;
            return power;
        }
    }
}
