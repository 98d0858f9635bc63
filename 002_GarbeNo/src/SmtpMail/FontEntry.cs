/*
 * Describes one font for the catalog and supplies string helpers for JavaScript calls in PDF
 * actions. FontEntry pairs a name with either a ready Font or a file path; it loads the file on
 * first access to Font and drops that cache on ResetFont when a path exists. ScriptHelpers builds
 * a call such as name("a", 1); from values and parses such a line back into a name and a list of
 * parameter strings. It also converts string escapes in both directions, so EscapeLiteral output
 * read back by UnescapeString gives the original text. The remaining helpers read or replace the
 * script of a JavaScriptAction and report whether it changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TallComponents.PDF.Fonts;
using TallComponents.PDF.Actions;
using TallComponents.PDF.JavaScript;

namespace SmtpMail {
    public class FontEntry : IComparable<FontEntry> {
        private readonly string _fontName;
        private readonly string _fontLocation;
        
        private Font _font;

        /// <summary>
        /// A file-only entry: Font stays null until first access loads it from fontLocation.
        /// </summary>
        internal FontEntry(string fontName, string fontLocation)
            : this(fontName, fontLocation, (Font)null) {
        }

        /// <summary>
        /// A built-in entry: the location is empty, so HasFile is false and ResetFont keeps the
        /// font.
        /// </summary>
        internal FontEntry(string fontName, Font font)
            : this(fontName, string.Empty, font) {
        }

        internal FontEntry(string fontName, string fontLocation, Font font) {
            _fontName = fontName;
            _fontLocation = fontLocation;
            _font = font;
        }

        public bool HasFile { get { return !string.IsNullOrEmpty(_fontLocation); } }

        public string FontName { get { return _fontName; } }

        public string FilePath { get { return _fontLocation; } }

        public Font Font {
            get {
                // Loads on first access and caches the result. If LoadFont throws, _font stays
                // null and the next access tries again.
                if (_font == null) {
                    _font = LoadFont();
                }

                return _font;
            }
        }

        internal bool ReferencesFont(Font font) {
            // Compares identity with the cached instance, so an entry whose font has not been
            // loaded yet never matches.
            return ReferenceEquals(_font, font);
        }

        protected virtual Font LoadFont() {
            // A .ttc path, matched case-insensitively, holds several faces, so _fontName picks the
            // face; any other path loads as a single TrueType file.
            if (_fontLocation.ToLower().EndsWith(".ttc")) {
                return Font.TrueType(_fontLocation, _fontName);
            }

            return Font.TrueType(_fontLocation);
        }

        internal void ResetFont() {
            // Only file-backed entries drop their cache, since an entry without a path has nothing
            // to reload from.
            if (!string.IsNullOrEmpty(_fontLocation)) {
                _font = null;
            }
        }

        public override int GetHashCode() {
            // Combines name and location, so entries with the same name in different files usually
            // hash differently.
            return _fontName.GetHashCode() ^ _fontLocation.GetHashCode();
        }

        public int CompareTo(FontEntry other) {
            // Orders by name only, with culture-sensitive string comparison, so two faces with one
            // name from different files compare equal.
            return _fontName.CompareTo(other._fontName);
        }
    }

    internal static class ScriptHelpers {
        internal static string BuildCallStatement(string name, bool includeAPIText, params object[] parameters) {
            // Writes name(arg, arg); with ", " between arguments. Strings are quoted and escaped,
            // booleans become true or false, other values use their ToString, and null leaves an
            // empty slot: ("f", false, 1, null, "a") gives f(1, , "a");.
            var sb = new StringBuilder();

            sb.Append(name);
            sb.Append('(');

            var isFirst = true;
            foreach (var param in parameters) {
                if (!isFirst) {
                    sb.Append(", ");
                }
                isFirst = false;

                if (param == null)
                    continue;

                if (param is string) {
                    var s = param as string;
                    sb.Append('"');
                    sb.Append(EscapeLiteral(s, includeAPIText));
                    sb.Append('"');
                    continue;
                }

                if (param is Boolean) {
                    var b = (Boolean)param;
                    sb.Append(b ? "true" : "false");
                    continue;
                }

                sb.Append(param);
            }

            sb.Append(')');
            sb.Append(';');

            return sb.ToString();
        }

        internal static Boolean TryParseCall(string text, out string name, List<string> pl, out string error) {
            // Extract name and parameters from:
            // name(parameterlist)[whitespaces][;]
            // parameterlist: element[,parameterlist]

            text = text.Trim();
            // Splits text such as alert("hi", 3); into the name "alert" and the parameters "hi"
            // and "3", appending them to pl without clearing it. Quoted parameters are unescaped;
            // unquoted ones are kept raw up to the next ',' or ')', trailing spaces included.
            // error holds "Ok" on success or a reason otherwise, and text after ')' may only be
            // empty or a single ';'.
            error = "Ok";

            var bi = text.IndexOf('(');
            // No parameters; no '(' or no text before '('
            if (bi < 1) {
                name = string.Empty;
                error = "Incorrect function declaration";
                return false;
            }

            name = text.Substring(0, bi).Trim();
            bi++;

            // Extract parameters
            var finished = false;
            while (!finished) {
                // premature end if no ')'
                if (bi >= text.Length) {
                    error = "Premature end after '('";
                    return false;
                }

                switch (text[bi]) {
                    case ' ':
                    case '\t':
                        bi++;
                        break;
                    case '\'':
                    case '\"':
                        // A string upto the closing quote
                        {
                            var quote = text[bi];
                            bi++;
                            var start = bi;
                            while (bi < text.Length && text[bi] != quote) {
                                // A backslash skips the next character, so an escaped quote does
                                // not end the string.
                                if (text[bi] == '\\') {
                                    bi++;
                                }
                                bi++;
                            }

                            if (bi >= text.Length) {
                                error = "Premature end; unclosed string in parameter";
                                return false;
                            }

                            pl.Add(UnescapeString(text.Substring(start, bi - start)));
                            // bi was on the closing quote; step past it after storing the
                            // unescaped content.
                            bi++;
                        }
                        break;
                    case ')':
                        // f() ends here with no parameters; after a quoted last parameter, the ')'
                        // is also consumed here.
                        finished = true;
                        bi++;
                        break;
                    case ',':
                        // A comma only separates, and consecutive commas add no empty parameter,
                        // so f(a,,b) yields two parameters.
                        bi++;
                        break;
                    default:
                        // Just text upto closing bracket or comma
                        {
                            var start = bi;
                            while (bi < text.Length && text[bi] != ',' && text[bi] != ')') {
                                bi++;
                            }
                            // Premature end?
                            if (bi >= text.Length) {
                                error = "Premature end; missing ')' or ',' in parameter list";
                                return false;
                            }
                            if (text[bi] == ')') {
                                finished = true;
                            }

                            // Unquoted text is stored as written, and bi then steps past the ','
                            // or ')' that ended it.
                            pl.Add(text.Substring(start, bi - start));
                            bi++;
                        }
                        break;
                }
            }

            if (finished) {
                var line = text.Substring(bi).Trim();
                var valid = line.Length == 0 || line == ";";
                if (!valid) {
                    error = "Invalid: " + line;
                }
                return valid;
            }

            return false;
        }

        internal static string UnescapeString(string text) {
            // Reverses the escapes that EscapeLiteral writes. A trailing lone backslash is
            // dropped, and an escape letter not listed below is dropped together with its
            // backslash, so "\q" gives an empty string.
            var sb = new StringBuilder();

            // Now, actually take care of all the escapes
            var n = text.Length;
            var i = 0;
            while (i < n) {
                if (text[i] == '\\') {
                    if (++i >= n) {
                        break;
                    }

                    switch (text[i++]) {
                        case '0':
                            sb.Append((char)0x00);
                            break;
                        case 'b':
                            sb.Append((char)0x08);
                            break;
                        case 't':
                            sb.Append((char)0x09);
                            break;
                        case 'n':
                            sb.Append((char)0x0A);
                            break;
                        case 'v':
                            sb.Append((char)0x0B);
                            break;
                        case 'f':
                            sb.Append((char)0x0C);
                            break;
                        case 'r':
                            sb.Append((char)0x0D);
                            break;
                        case '"':
                            sb.Append((char)0x22);
                            break;
                        case '\'':
                            sb.Append((char)0x27);
                            break;
                        case '\\':
                            sb.Append((char)0x5C);
                            break;
                        case 'x':
                            sb.Append(StrFromHex(text, i, 2));
                            i += 2;
                            break;
                        case 'u':
                            sb.Append(StrFromHex(text, i, 4));
                            i += 4;
                            break;
                    }

                    continue;
                }

                // Just a copy...
                sb.Append(text[i++]);
            }

            return sb.ToString();
        }

        public static string EscapeString(string s) {
            return EscapeLiteral(s, false);
        }

        public static string EscapeLiteral(string s, Boolean skipapistrings) {
            var retval = new StringBuilder();

            int n = s.Length;
            var i = 0;
            while (i < n) {
                var ch = s[i++];

                if (skipapistrings) {
                    retval.AppendFormat("\\u{0:X4}", (int)ch);
                    continue;
                }

                switch (ch) {
                    case (char)0x00:
                        retval.Append("\\0");
                        break;
                    case (char)0x08:
                        retval.Append("\\b");
                        break;
                    case (char)0x09:
                        retval.Append("\\t");
                        break;
                    case (char)0x0A:
                        retval.Append("\\n");
                        break;
                    case (char)0x0B:
                        retval.Append("\\v");
                        break;
                    case (char)0x0C:
                        retval.Append("\\f");
                        break;
                    case (char)0x0D:
                        retval.Append("\\r");
                        break;
                    case (char)0x22:
                        retval.Append("\\\"");
                        break;
                    case (char)0x27:
                        retval.Append("\\\'");
                        break;
                    case (char)0x5C:
                        retval.Append("\\\\");
                        break;
                    default:
                        if (ch > 255) {
                            retval.AppendFormat("\\u{0:X4}", (int)ch);
                        }
                        else if (ch > 127) {
                            retval.AppendFormat("\\x{0:X2}", (int)ch);
                        }
                        else {
                            retval.Append(ch);
                        }
                        break;
                }
            }

            return retval.ToString();
        }

        // Convert (count) hexadecimal characters at (offset) in (s) to string
        private static string StrFromHex(string s, int offset, int count) {
            if (offset+count <= s.Length) {
                var hvalue = s.Substring(offset, count);
                var cvalue = (char)Int32.Parse(hvalue, System.Globalization.NumberStyles.HexNumber);
                return new string(cvalue, 1);
            }

            return "InvalidString";
        }

        internal static string GetScriptText(JavaScriptAction jsa) {
            // A null action, a missing script and empty text all read as an empty string.
            if (jsa == null || jsa.JavaScript == null || string.IsNullOrEmpty(jsa.JavaScript.Text)) {
                return string.Empty;
            }

            return jsa.JavaScript.Text;
        }

        internal static Boolean TrySetScript(JavaScriptAction jsa, string text) {
            // Changes jsa in place, and null or empty text both clear the script. Returns true
            // only when the text differs from the current one, so setting the same text does
            // nothing.
            if (string.IsNullOrEmpty(text)) {
                text = string.Empty;
            }

            string currentText = GetScriptText(jsa);
            if (text != currentText) {
                if (string.IsNullOrEmpty(text)) {
                    jsa.JavaScript = null;
                }
                else {
                    jsa.JavaScript = new TallComponents.PDF.JavaScript.JavaScript(text);
                }
                return true;
            }
            return false;
        }

        internal static JavaScriptAction WithScript(JavaScriptAction jsa, string text, out bool changed) {
            // Leaves jsa untouched and returns either the same action or a new one. text is not
            // normalized here, so a null text against an empty script counts as a change, and
            // empty or null text yields a null action rather than an empty one.
            string currentText = GetScriptText(jsa);
            if (currentText != text) {
                changed = true;
                return string.IsNullOrEmpty(text)
                    ? null
                    : new JavaScriptAction(text);
            }

            changed = false;
            return jsa;
        }
    }
}
