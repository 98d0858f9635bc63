/*
 * Turns a loosely typed value into a requested primitive type, or reports whether it could be
 * turned into one, through a single switch on CoercionTarget. Each converting target keeps a value
 * that already has the target type. Otherwise it parses the value's ToString() text with that
 * type's TryParse. If parsing fails, it converts the caller's fallback string, and without a
 * fallback it returns a default. Each Is target runs the same type check and parse but returns a
 * boxed bool. Results come back as object, so callers must unbox to the exact type the target
 * names.
 */
namespace App.Support
{
    internal static class ValueCoercion
    {
        /// <summary>
        /// Char, IsChar, IsString and None never dereference value, but every other case calls
        /// value.ToString(), so value must not be null there. Convert.ToX throws FormatException or
        /// OverflowException when a non-null fallback does not parse, so the fallback must be valid
        /// text for the target. The TryParse overloads used take no format provider, so the current
        /// culture decides decimal separators and date layouts.
        /// </summary>
        internal static object Coerce(object value, CoercionTarget target, string fallback)
        {
            switch (target)
            {
                // "True" or "false" parse in any letter case, while "yes" fails. A fallback of
                // "False" then gives false, and with no fallback the result is false.
                case CoercionTarget.Bool:
                    if (value is bool)
                        return value;
                    else if (bool.TryParse(value.ToString(), out bool parsed))
                        return parsed;
                    else if (fallback != null)
                        return System.Convert.ToBoolean(fallback);
                    else
                        return default(bool);

                // The Is checks ignore fallback entirely. IsBool is true exactly when the Bool
                // case would succeed without using its fallback or default.
                case CoercionTarget.IsBool:
                    if (value is bool)
                        return true;
                    else if (bool.TryParse(value.ToString(), out bool _))
                        return true;
                    else
                        return false;

                // byte.TryParse rejects out-of-range text: "300" fails, and with a null fallback
                // the result is 0 instead of an exception.
                case CoercionTarget.Byte:
                    if (value is byte)
                        return value;
                    else if (byte.TryParse(value.ToString(), out byte parsed))
                        return parsed;
                    else if (fallback != null)
                        return System.Convert.ToByte(fallback);
                    else
                        return default(byte);

                case CoercionTarget.IsByte:
                    if (value is byte)
                        return true;
                    else if (byte.TryParse(value.ToString(), out byte _))
                        return true;
                    else
                        return false;

                // A non-empty string yields its first character, so "xyz" gives 'x'. Any other
                // value is handed to Convert.ChangeType.
                case CoercionTarget.Char:
                    if (value is char)
                        return value;
                    else if (value is string text && text.Length > 0)
                        return text[0];
                    else
                        try
                        {
                            // ChangeType throws when the value cannot become a single char, for
                            // example an empty string. The catch turns any such failure into the
                            // first fallback character, or a space when the fallback is null or
                            // empty.
                            return System.Convert.ChangeType(value, typeof(char));
                        }
                        catch
                        {
                            if (fallback != null && fallback.Length > 0)
                                return fallback[0];
                            else
                                return ' ';
                        }

                // This check is narrower than the Char case: only a char or a non-empty string
                // counts. A value the Char case could convert through ChangeType still reports
                // false.
                case CoercionTarget.IsChar:
                    if (value is char)
                        return true;
                    else if (value is string text && text.Length > 0)
                        return true;
                    else
                        return false;

                // Unlike the other converting cases, a missing fallback gives the current local
                // time rather than default(DateTime), so the result differs between calls.
                case CoercionTarget.Date:
                    if (value is System.DateTime)
                        return value;
                    else if (System.DateTime.TryParse(value.ToString(), out System.DateTime parsed))
                        return parsed;
                    else if (fallback != null)
                        return System.Convert.ToDateTime(fallback);
                    else
                        return System.DateTime.Now;

                case CoercionTarget.IsDate:
                    if (value is System.DateTime)
                        return true;
                    else if (System.DateTime.TryParse(value.ToString(), out System.DateTime _))
                        return true;
                    else
                        return false;

                case CoercionTarget.Decimal:
                    if (value is decimal)
                        return value;
                    else if (decimal.TryParse(value.ToString(), out decimal parsed))
                        return parsed;
                    else if (fallback != null)
                        return System.Convert.ToDecimal(fallback);
                    else
                        return default(decimal);

                case CoercionTarget.IsDecimal:
                    if (value is decimal)
                        return true;
                    else if (decimal.TryParse(value.ToString(), out decimal _))
                        return true;
                    else
                        return false;

                case CoercionTarget.Double:
                    if (value is double)
                        return value;
                    else if (double.TryParse(value.ToString(), out double parsed))
                        return parsed;
                    else if (fallback != null)
                        return System.Convert.ToDouble(fallback);
                    else
                        return default(double);

                case CoercionTarget.IsDouble:
                    if (value is double)
                        return true;
                    else if (double.TryParse(value.ToString(), out double _))
                        return true;
                    else
                        return false;

                // Worked trace: "42" parses to 42. "4.2" fails int.TryParse, so a fallback of "0"
                // gives 0, while a fallback of "x" makes Convert.ToInt32 throw FormatException.
                case CoercionTarget.Int:
                    if (value is int)
                        return value;
                    else if (int.TryParse(value.ToString(), out int parsed))
                        return parsed;
                    else if (fallback != null)
                        return System.Convert.ToInt32(fallback);
                    else
                        return default(int);

                case CoercionTarget.IsInt:
                    if (value is int)
                        return true;
                    else if (int.TryParse(value.ToString(), out int _))
                        return true;
                    else
                        return false;

                case CoercionTarget.Long:
                    if (value is long)
                        return value;
                    else if (long.TryParse(value.ToString(), out long parsed))
                        return parsed;
                    else if (fallback != null)
                        return System.Convert.ToInt64(fallback);
                    else
                        return default(long);

                case CoercionTarget.IsLong:
                    if (value is long)
                        return true;
                    else if (long.TryParse(value.ToString(), out long _))
                        return true;
                    else
                        return false;

                case CoercionTarget.Short:
                    if (value is short)
                        return value;
                    else if (short.TryParse(value.ToString(), out short parsed))
                        return parsed;
                    else if (fallback != null)
                        return System.Convert.ToInt16(fallback);
                    else
                        return default(short);

                case CoercionTarget.IsShort:
                    if (value is short)
                        return true;
                    else if (short.TryParse(value.ToString(), out short _))
                        return true;
                    else
                        return false;

                // A boxed double is not a float, so it is formatted with ToString and reparsed as
                // float, losing precision along the way.
                case CoercionTarget.Single:
                    if (value is float)
                        return value;
                    else if (float.TryParse(value.ToString(), out float parsed))
                        return parsed;
                    else if (fallback != null)
                        return System.Convert.ToSingle(fallback);
                    else
                        return default(float);

                case CoercionTarget.IsSingle:
                    if (value is float)
                        return true;
                    else if (float.TryParse(value.ToString(), out float _))
                        return true;
                    else
                        return false;

                // Any non-null value converts through ToString, so the String case never uses
                // fallback.
                case CoercionTarget.String:
                    if (value is string)
                        return value;
                    else
                        return value.ToString();

                // This is an exact type test only: numbers or chars report false even though the
                // String case would convert them.
                case CoercionTarget.IsString:
                    if (value is string)
                        return true;
                    else
                        return false;

                // None returns value untouched, including null.
                case CoercionTarget.None:
                    return value;
            }

            // Reached only when target matches no case above. The value is then returned
            // unchanged, as with None.
            return value;
        }
    }
}
