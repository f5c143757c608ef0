/*
 * Splits an integer into its decimal digits, most significant first.
 */
using System.Collections.Generic;

public class DigitSplitter
{
    public static List<int> SplitIntoDigits(int number)
    {
        List<int> digits = new List<int>();
        string numberString = number.ToString();

        foreach (char c in numberString)
        {
            // For 507 this yields 5, 0, 7; a minus sign makes int.Parse throw.
            digits.Add(int.Parse(c.ToString()));
        }

        return digits;
    }
}
