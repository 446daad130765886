namespace FMod
{
    /// <summary>
    /// Short form of large numbers: 12.5, 1.5K, 12.35M, then B, T, aa, ab, ...
    /// </summary>
    public static class BigNumberStringUnited
    {
        private static string[] units = { "", "K", "M", "B", "T" };

        public static string ToLargeNumberString(double value)
        {
            if (value < 1000)
            {
                return value.ToString("0.#");
            }

            int step = 0;
            while (value >= 1000)
            {
                value /= 1000;
                step++;
            }

            return value.ToString("0.##") + GetUnit(step);
        }

        private static string GetUnit(int step)
        {
            if (step < units.Length)
            {
                return units[step];
            }

            int letters = step - units.Length;
            return $"{(char)('a' + letters / 26)}{(char)('a' + letters % 26)}";
        }
    }
}
