// Stand-in for the outside syntax editor (ActiproSoftware.SyntaxEditor): plain classes holding a language definition.
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Xml;

namespace ActiproSoftware.SyntaxEditor
{
    public enum LexicalPatternType { Explicit }

    public class HighlightingStyle
    {
        public HighlightingStyle(string key, string name, Color foreColor, Color backColor, bool bold, bool italic, bool underline)
        {
            Key = key;
            Name = name;
            ForeColor = foreColor;
            BackColor = backColor;
            Bold = bold;
            Italic = italic;
            Underline = underline;
        }

        public string Key { get; private set; }
        public string Name { get; private set; }
        public Color ForeColor { get; private set; }
        public Color BackColor { get; private set; }
        public bool Bold { get; private set; }
        public bool Italic { get; private set; }
        public bool Underline { get; private set; }
    }

    public class HighlightingStyleCollection : Collection<HighlightingStyle>
    {
        /// <summary>The first style with the key, or null.</summary>
        public HighlightingStyle this[string key]
        {
            get
            {
                foreach (HighlightingStyle style in this)
                {
                    if (style.Key == key)
                    {
                        return style;
                    }
                }
                return null;
            }
        }
    }

    public class LexicalPatternGroup
    {
        public LexicalPatternGroup(LexicalPatternType type, string tokenKey, HighlightingStyle style, string pattern)
        {
            Type = type;
            TokenKey = tokenKey;
            Style = style;
            Pattern = pattern;
        }

        public LexicalPatternType Type { get; private set; }
        public string TokenKey { get; private set; }
        public HighlightingStyle Style { get; private set; }
        public string Pattern { get; private set; }
    }

    public class LexicalScope
    {
        public LexicalPatternGroup StartLexicalPatternGroup { get; set; }
        public LexicalPatternGroup EndLexicalPatternGroup { get; set; }
    }

    public class LexicalState
    {
        private readonly Collection<LexicalState> childLexicalStates = new Collection<LexicalState>();
        private readonly Collection<LexicalScope> lexicalScopes = new Collection<LexicalScope>();
        private readonly Collection<LexicalPatternGroup> lexicalPatternGroups = new Collection<LexicalPatternGroup>();

        public LexicalState(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }
        public string DefaultTokenKey { get; set; }
        public HighlightingStyle DefaultHighlightingStyle { get; set; }
        public LexicalState LexicalStateTransitionLexicalState { get; set; }

        public Collection<LexicalState> ChildLexicalStates
        {
            get { return childLexicalStates; }
        }

        public Collection<LexicalScope> LexicalScopes
        {
            get { return lexicalScopes; }
        }

        public Collection<LexicalPatternGroup> LexicalPatternGroups
        {
            get { return lexicalPatternGroups; }
        }
    }

    public class LexicalStateCollection : Collection<LexicalState>
    {
        /// <summary>The first state with the key, or null.</summary>
        public LexicalState this[string key]
        {
            get
            {
                foreach (LexicalState state in this)
                {
                    if (state.Key == key)
                    {
                        return state;
                    }
                }
                return null;
            }
        }
    }

    public class KeyPressTrigger
    {
        private readonly Collection<LexicalState> validLexicalStates = new Collection<LexicalState>();

        public KeyPressTrigger(string key, bool flag, char character)
        {
            Key = key;
            Character = character;
        }

        public string Key { get; private set; }
        public char Character { get; private set; }

        public Collection<LexicalState> ValidLexicalStates
        {
            get { return validLexicalStates; }
        }
    }

    /// <summary>
    /// A language: its highlighting styles, lexical states and triggers.
    /// </summary>
    public class SyntaxLanguage
    {
        private static SyntaxLanguage plainText;
        private readonly HighlightingStyleCollection highlightingStyles = new HighlightingStyleCollection();
        private readonly LexicalStateCollection lexicalStates = new LexicalStateCollection();
        private readonly Collection<KeyPressTrigger> triggers = new Collection<KeyPressTrigger>();

        public SyntaxLanguage(string key, bool flag)
        {
            Key = key;
        }

        /// <summary>
        /// The plain text language: one default style and one default state.
        /// </summary>
        public static SyntaxLanguage PlainText
        {
            get
            {
                if (plainText == null)
                {
                    SyntaxLanguage language = new SyntaxLanguage("PlainText", false);
                    HighlightingStyle style = new HighlightingStyle("DefaultStyle", null, Color.Black, Color.White, false, false, false);
                    language.HighlightingStyles.Add(style);
                    LexicalState state = new LexicalState("DefaultState");
                    state.DefaultTokenKey = "DefaultToken";
                    state.DefaultHighlightingStyle = style;
                    language.LexicalStates.Add(state);
                    language.DefaultLexicalState = state;
                    plainText = language;
                }
                return plainText;
            }
        }

        public string Key { get; private set; }
        public LexicalState DefaultLexicalState { get; set; }
        public bool IsUpdating { get; set; }

        public HighlightingStyleCollection HighlightingStyles
        {
            get { return highlightingStyles; }
        }

        public LexicalStateCollection LexicalStates
        {
            get { return lexicalStates; }
        }

        public Collection<KeyPressTrigger> Triggers
        {
            get { return triggers; }
        }

        /// <summary>
        /// Reads a language from XML: the root's Key attribute, and its HighlightingStyle and State elements by their Key attributes.
        /// </summary>
        public static SyntaxLanguage LoadFromXml(Stream stream, int flags)
        {
            XmlDocument document = new XmlDocument();
            document.Load(stream);
            XmlElement root = document.DocumentElement;
            SyntaxLanguage language = new SyntaxLanguage(root.GetAttribute("Key"), false);
            foreach (XmlElement element in root.GetElementsByTagName("HighlightingStyle"))
            {
                language.HighlightingStyles.Add(new HighlightingStyle(element.GetAttribute("Key"), element.GetAttribute("Name"),
                    Color.FromName(element.GetAttribute("ForeColor")), Color.FromName(element.GetAttribute("BackColor")), false, false, false));
            }
            foreach (XmlElement element in root.GetElementsByTagName("State"))
            {
                language.LexicalStates.Add(new LexicalState(element.GetAttribute("Key")));
            }
            return language;
        }
    }
}
