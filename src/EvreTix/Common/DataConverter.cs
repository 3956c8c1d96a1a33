using System;

namespace EvreTix.Common
{
    public class DataConverter
    {
        /// <summary>The whole number in the text; 0 for empty or bad text</summary>
        public static int CLng(string input)
        {
            int result;
            // TryParse leaves result at 0 on failure, so null, "" or "12a" all give 0.
            int.TryParse(input, out result);
            return result;
        }
        /// <summary>The date in the text; now for empty or bad text</summary>
        public static DateTime CDate(string input)
        {
            DateTime result;
            if (DateTime.TryParse(input, out result))
                return result;
            // A bad date becomes the current time rather than an error.
            return DateTime.Now;
        }
    }
}
