// Stand-in for the client program's number formatting (O.Common.Public, not available): amounts
// and rates as text, with the units and rounding modes that the menu's entities and dialogs use.
using System;
using System.Globalization;
using System.Linq;

namespace O.Common.Public
{
    public enum NumberDisplayFormat { F4, Thousand, AutoExchangeToMultiMoney10K }

    /// <summary>
    /// Round: half away from zero; RoundUp: away from zero; Auto: half away from zero, showing only
    /// the decimals needed; OmitOrFill: extra decimals dropped, missing ones filled with zeros.
    /// </summary>
    public enum RoundMode { Round, RoundUp, Auto, OmitOrFill }

    public enum MoneyShowStyle { TenKAccurate, ThousandSeparator }

    /// <summary>
    /// LowerCase: 一二三 with 十百千; Simplified: the financial numerals 壹贰叁 with 拾佰仟.
    /// </summary>
    public enum DisplayType { LowerCase, Simplified }

    public static class NumberHelper
    {
        /// <summary>
        /// F4: four decimals followed by the unit; Thousand: thousands separators and two decimals
        /// followed by the unit; AutoExchangeToMultiMoney10K: the text is a number format, and
        /// amounts of 10,000 or more show in 万, from 100,000,000 in 亿.
        /// </summary>
        public static string DisplayFormat(decimal value, NumberDisplayFormat format, string unitOrFormat, RoundMode mode)
        {
            switch (format)
            {
                case NumberDisplayFormat.F4:
                    return Round(value, 4, mode).ToString("F4", CultureInfo.InvariantCulture) + unitOrFormat;
                case NumberDisplayFormat.Thousand:
                    return Round(value, 2, mode).ToString(Pattern(2, mode), CultureInfo.InvariantCulture) + unitOrFormat;
                default:
                    decimal size = Math.Abs(value);
                    decimal scale = size >= 100000000m ? 100000000m : size >= 10000m ? 10000m : 1m;
                    int decimals = unitOrFormat.Contains('.') ? unitOrFormat.Length - unitOrFormat.IndexOf('.') - 1 : 0;
                    return Round(value / scale, decimals, mode).ToString(unitOrFormat, CultureInfo.InvariantCulture)
                        + (scale == 1m ? "" : scale == 10000m ? "万" : "亿");
            }
        }

        /// <summary>
        /// TenKAccurate: the amount in 万 with the given decimals; ThousandSeparator: the amount
        /// with thousands separators and the given decimals.
        /// </summary>
        public static string DisplayMoney(decimal value, MoneyShowStyle style, int decimals, RoundMode mode)
        {
            decimal amount = style == MoneyShowStyle.TenKAccurate ? value / 10000m : value;
            return Round(amount, decimals, mode).ToString(Pattern(decimals, mode), CultureInfo.InvariantCulture)
                + (style == MoneyShowStyle.TenKAccurate ? "万" : "");
        }

        private static string Pattern(int decimals, RoundMode mode)
        {
            return decimals == 0 ? "#,##0" : "#,##0." + new string(mode == RoundMode.Auto ? '#' : '0', decimals);
        }

        private static decimal Round(decimal value, int decimals, RoundMode mode)
        {
            decimal scale = (decimal)Math.Pow(10, decimals);
            switch (mode)
            {
                case RoundMode.RoundUp:
                    return (value >= 0 ? Math.Ceiling(value * scale) : Math.Floor(value * scale)) / scale;
                case RoundMode.OmitOrFill:
                    return Math.Truncate(value * scale) / scale;
                default:
                    return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
            }
        }
    }

    public static class ChineseNumberHelper
    {
        private static readonly string[] Groups = { "", "万", "亿", "万亿" };

        /// <summary>
        /// The amount in Chinese numerals followed by the unit, for example 1005.5 as 一千零五点五.
        /// </summary>
        public static string DisplayValue(decimal value, DisplayType type, string unit)
        {
            string digits = type == DisplayType.LowerCase ? "零一二三四五六七八九" : "零壹贰叁肆伍陆柒捌玖";
            string units = type == DisplayType.LowerCase ? " 十百千" : " 拾佰仟";
            decimal size = Math.Abs(value);
            long whole = (long)Math.Truncate(size);
            string text = whole == 0 ? "零" : "";
            bool zero = false;
            for (int group = 0; whole > 0; group++, whole /= 10000)
            {
                int section = (int)(whole % 10000);
                if (section == 0)
                {
                    zero = text.Length > 0;
                    continue;
                }
                text = Section(section, digits, units) + Groups[group] + (zero ? "零" : "") + text;
                zero = section < 1000;
            }
            string fraction = (size - Math.Truncate(size)).ToString(CultureInfo.InvariantCulture).TrimEnd('0');
            if (fraction.Contains('.') && fraction.Length > 2)
            {
                text += "点" + string.Concat(fraction.Substring(2).Select(d => digits[d - '0']));
            }
            return (value < 0 ? "负" : "") + text + unit;
        }

        private static string Section(int section, string digits, string units)
        {
            string text = "";
            bool zero = false;
            for (int place = 3; place >= 0; place--)
            {
                int digit = section / (int)Math.Pow(10, place) % 10;
                if (digit == 0)
                {
                    zero = text.Length > 0;
                    continue;
                }
                text += (zero ? "零" : "") + digits[digit] + (place == 0 ? "" : units[place].ToString());
                zero = false;
            }
            return text;
        }
    }
}
