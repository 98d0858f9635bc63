/*
 * Builds the editor's syntax languages on demand and caches each under a key value, so every
 * accessor does its setup once and returns the same instance afterwards. Each language starts
 * either as a new language filled from the built-in plain-text language's styles and states, or as
 * one read from an XML definition embedded in the assembly. Layers are then added in a fixed
 * order. The macro layer adds styles, lexical states and key-press triggers around "$[" ... "]"
 * brackets. The block layer adds a "{" ... "}" scope that hands off to a state taken from a
 * separately loaded language.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using ActiproSoftware.SyntaxEditor;
using App.Resources;

namespace App.SyntaxHighlighting
{
	internal sealed class SyntaxLanguageProvider
	{
		/// <summary>
		/// Holds the finished languages, one per key; only the accessors below fill it, and each
		/// checks it first.
		/// </summary>
		private readonly Dictionary<ᜎ, SyntaxLanguage> languages;

		internal SyntaxLanguageProvider()
		{
			this.languages = new Dictionary<ᜎ, SyntaxLanguage>();
		}

		internal SyntaxLanguage PlainTextLanguage()
		{
			SyntaxLanguage language;
			// On a miss the language is built and stored; later calls skip construction and share
			// the same object, so a change one caller makes is seen by all later callers.
			if (!this.languages.TryGetValue(ᜎ.ᜌ, out language))
			{
				language = SyntaxLanguageProvider.CreatePlainLanguage(StringDecryptor.DecodeString(2041806067));
				this.languages[ᜎ.ᜌ] = language;
			}
			return language;
		}

		/// <summary>
		/// Plain-text base plus the macro layer.
		/// </summary>
		internal SyntaxLanguage StyledLanguage()
		{
			SyntaxLanguage language;
			if (!this.languages.TryGetValue(ᜎ.ᜈ, out language))
			{
				language = SyntaxLanguageProvider.CreatePlainLanguage(StringDecoder4.DecodeString(2041806089));
				SyntaxLanguageProvider.AddMacroHighlighting(language);
				this.languages[ᜎ.ᜈ] = language;
			}
			return language;
		}

		/// <summary>
		/// Plain-text base plus the macro layer, then the block layer. Both layers insert their
		/// state at index 0 of a parent's child list, so in a list they share, the block state ends
		/// up ahead of the macro state.
		/// </summary>
		internal SyntaxLanguage NestedLanguage()
		{
			SyntaxLanguage language;
			if (!this.languages.TryGetValue(ᜎ.ᜇ, out language))
			{
				language = SyntaxLanguageProvider.CreatePlainLanguage(StringResolver.GetString(664850499));
				SyntaxLanguageProvider.AddMacroHighlighting(language);
				SyntaxLanguageProvider.AddBlockHighlighting(language);
				this.languages[ᜎ.ᜇ] = language;
			}
			return language;
		}

		/// <summary>
		/// Same layers as the nested language, but on a base read from an embedded XML definition
		/// instead of the plain-text copy.
		/// </summary>
		internal SyntaxLanguage LoadedLanguage()
		{
			SyntaxLanguage language;
			if (!this.languages.TryGetValue(ᜎ.ᜁ, out language))
			{
				language = SyntaxLanguageProvider.LoadLanguageFromResource(StringTable3.GetString(664850512));
				SyntaxLanguageProvider.AddMacroHighlighting(language);
				SyntaxLanguageProvider.AddBlockHighlighting(language);
				this.languages[ᜎ.ᜁ] = language;
			}
			return language;
		}

		/// <summary>
		/// Embedded XML definition plus the macro layer only, without the block layer.
		/// </summary>
		internal SyntaxLanguage XmlLanguage()
		{
			SyntaxLanguage language;
			if (!this.languages.TryGetValue(ᜎ.ᜄ, out language))
			{
				language = SyntaxLanguageProvider.LoadLanguageFromResource(StringTable2.GetString(2041806077));
				SyntaxLanguageProvider.AddMacroHighlighting(language);
				this.languages[ᜎ.ᜄ] = language;
			}
			return language;
		}

		/// <summary>
		/// Formats the given name into a manifest resource name in the executing assembly and
		/// parses that stream as an XML language definition.
		/// </summary>
		private static SyntaxLanguage LoadLanguageFromResource(string languageName)
		{
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			string name = string.Format(StringDecoder4.DecodeString(2041806088), languageName);
			Stream manifestResourceStream = executingAssembly.GetManifestResourceStream(name);
			SyntaxLanguage result = SyntaxLanguage.LoadFromXml(manifestResourceStream, 0);
			// The stream is only needed while parsing, so it is closed before the language is
			// returned.
			manifestResourceStream.Close();
			return result;
		}

		/// <summary>
		/// Creates an empty language with the given key and adds the highlighting styles and
		/// lexical states enumerated from the built-in plain-text language, so later layers can
		/// look those states and styles up by key.
		/// </summary>
		private static SyntaxLanguage CreatePlainLanguage(string languageKey)
		{
			SyntaxLanguage syntaxLanguage = new SyntaxLanguage(languageKey, false);
			// The enumerator is disposed in finally when it implements IDisposable, as foreach
			// does over a non-generic collection.
			IEnumerator enumerator = SyntaxLanguage.PlainText.HighlightingStyles.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					HighlightingStyle value = (HighlightingStyle)enumerator.Current;
					syntaxLanguage.HighlightingStyles.Add(value);
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			IEnumerator enumerator2 = SyntaxLanguage.PlainText.LexicalStates.GetEnumerator();
			try
			{
				while (enumerator2.MoveNext())
				{
					LexicalState value2 = (LexicalState)enumerator2.Current;
					syntaxLanguage.LexicalStates.Add(value2);
				}
			}
			finally
			{
				IDisposable disposable2 = enumerator2 as IDisposable;
				if (disposable2 != null)
				{
					disposable2.Dispose();
				}
			}
			// The default state is looked up by key among the states just added, so this must run
			// after both loops.
			syntaxLanguage.DefaultLexicalState = syntaxLanguage.LexicalStates[StringDecoder3.Decode(2041806082)];
			// Leaves the language out of batch-update mode before it is returned or layered
			// further.
			syntaxLanguage.IsUpdating = false;
			return syntaxLanguage;
		}

		/// <summary>
		/// IsUpdating is set true for this whole batch of edits and reset at the end.
		/// </summary>
		private static void AddMacroHighlighting(SyntaxLanguage language)
		{
			language.IsUpdating = true;
			// Fires on typing '$', limited to a state that must already exist in the language
			// because none of this method's states have been added yet.
			KeyPressTrigger keyPressTrigger = new KeyPressTrigger(StringTable2.GetString(2041806076), false, '$');
			keyPressTrigger.ValidLexicalStates.Add(language.LexicalStates[StringTable2.GetString(2041806079)]);
			language.Triggers.Add(keyPressTrigger);
			// Styles are added before the states below, which look them up by key in
			// language.HighlightingStyles.
			language.HighlightingStyles.Add(new HighlightingStyle(StringDecoder.GetString(2041806107), null, Color.DarkKhaki, Color.FloralWhite, false, false, false));
			language.HighlightingStyles.Add(new HighlightingStyle(StringDecoder3.Decode(2041806077), null, Color.DarkRed, Color.FloralWhite, false, false, false));
			language.HighlightingStyles.Add(new HighlightingStyle(StringResolver.GetString(664850496), null, Color.DarkRed, Color.FloralWhite, false, false, false));
			language.HighlightingStyles.Add(new HighlightingStyle(StringTable.GetString(2041806071), null, Color.Green, Color.FloralWhite, false, false, false));
			language.HighlightingStyles.Add(new HighlightingStyle(StringTable4.GetString(2041806106), null, Color.DarkBlue, Color.FloralWhite, false, false, false));
			// First new state: a scope opened by '$' and '[' concatenated into "$[" and closed by
			// ']', with ':' and '|' as explicit patterns inside it.
			LexicalState lexicalState = new LexicalState(StringDecoder3.Decode(2041806076));
			lexicalState.DefaultTokenKey = StringTable2.GetString(2041806078);
			lexicalState.DefaultHighlightingStyle = language.HighlightingStyles[StringDecryptor.DecodeString(2041806066)];
			language.LexicalStates.Add(lexicalState);
			// Inserting at index 0 places the new state ahead of the parent's existing child
			// states.
			language.LexicalStates[StringDecoder4.DecodeString(2041806091)].ChildLexicalStates.Insert(0, lexicalState);
			lexicalState.LexicalScopes.Add(new LexicalScope());
			lexicalState.LexicalScopes[0].StartLexicalPatternGroup = new LexicalPatternGroup(LexicalPatternType.Explicit, StringTable4.GetString(2041806101), language.HighlightingStyles[StringResolver.GetString(664850510)], string.Concat('$'.ToString(), '['.ToString()));
			lexicalState.LexicalScopes[0].EndLexicalPatternGroup = new LexicalPatternGroup(LexicalPatternType.Explicit, StringDecoder4.DecodeString(2041806090), language.HighlightingStyles[StringTable.GetString(2041806065)], ']'.ToString());
			LexicalPatternGroup value = new LexicalPatternGroup(LexicalPatternType.Explicit, StringTable.GetString(2041806064), language.HighlightingStyles[StringDecoder3.Decode(2041806078)], ':'.ToString());
			lexicalState.LexicalPatternGroups.Add(value);
			LexicalPatternGroup value2 = new LexicalPatternGroup(LexicalPatternType.Explicit, StringTable2.GetString(2041806072), language.HighlightingStyles[StringTable4.GetString(2041806100)], '|'.ToString());
			lexicalState.LexicalPatternGroups.Add(value2);
			// Second new state: a scope from '[' to ']' whose transition state is the first state,
			// so it depends on that state having been created above.
			LexicalState lexicalState2 = new LexicalState(StringResolver.GetString(664850509));
			lexicalState2.DefaultTokenKey = StringDecoder2.DecodeString(2041806104);
			lexicalState2.DefaultHighlightingStyle = language.HighlightingStyles[StringTable3.GetString(664850527)];
			lexicalState2.LexicalStateTransitionLexicalState = lexicalState;
			language.LexicalStates.Add(lexicalState2);
			language.LexicalStates[StringDecoder2.DecodeString(2041806107)].ChildLexicalStates.Insert(0, lexicalState2);
			lexicalState2.LexicalScopes.Add(new LexicalScope());
			lexicalState2.LexicalScopes[0].StartLexicalPatternGroup = new LexicalPatternGroup(LexicalPatternType.Explicit, StringTable2.GetString(2041806074), language.HighlightingStyles[StringTable4.GetString(2041806106)], '['.ToString());
			lexicalState2.LexicalScopes[0].EndLexicalPatternGroup = new LexicalPatternGroup(LexicalPatternType.Explicit, StringResolver.GetString(664850506), language.HighlightingStyles[StringDecoder.GetString(2041806101)], ']'.ToString());
			// Further triggers on ':', '|', '/' and '@', each valid only in the same looked-up
			// state; they are added after the new states, so that state may be one of them.
			KeyPressTrigger keyPressTrigger2 = new KeyPressTrigger(StringTable.GetString(2041806067), false, ':');
			keyPressTrigger2.ValidLexicalStates.Add(language.LexicalStates[StringTable.GetString(2041806066)]);
			language.Triggers.Add(keyPressTrigger2);
			KeyPressTrigger keyPressTrigger3 = new KeyPressTrigger(StringTable.GetString(2041806069), false, '|');
			keyPressTrigger3.ValidLexicalStates.Add(language.LexicalStates[StringTable.GetString(2041806066)]);
			language.Triggers.Add(keyPressTrigger3);
			KeyPressTrigger keyPressTrigger4 = new KeyPressTrigger(StringTable.GetString(2041806074), false, '/');
			keyPressTrigger4.ValidLexicalStates.Add(language.LexicalStates[StringTable.GetString(2041806066)]);
			language.Triggers.Add(keyPressTrigger4);
			KeyPressTrigger keyPressTrigger5 = new KeyPressTrigger(StringTable.GetString(2041806061), false, '@');
			keyPressTrigger5.ValidLexicalStates.Add(language.LexicalStates[StringTable.GetString(2041806066)]);
			language.Triggers.Add(keyPressTrigger5);
			// Ends the batch started at the top. AddBlockHighlighting also runs this method on a
			// helper language, so the helper is left out of update mode too.
			language.IsUpdating = false;
		}

		/// <summary>
		/// A helper language is read from an embedded definition and given the macro layer first,
		/// so it has the macro states before one of its states is taken. That state becomes the
		/// transition state of a new '{' ... '}' scope here, drawn with a black-on-yellow style.
		/// </summary>
		private static void AddBlockHighlighting(SyntaxLanguage language)
		{
			SyntaxLanguage syntaxLanguage = SyntaxLanguageProvider.LoadLanguageFromResource(StringResolver.GetString(664850497));
			SyntaxLanguageProvider.AddMacroHighlighting(syntaxLanguage);
			language.IsUpdating = true;
			// The style is added before the new state looks it up by key.
			language.HighlightingStyles.Add(new HighlightingStyle(StringTable3.GetString(664850513), null, Color.Black, Color.Yellow, false, false, false));
			LexicalState lexicalState = new LexicalState(StringTable2.GetString(2041806073));
			lexicalState.DefaultTokenKey = StringDecoder3.Decode(2041806079);
			lexicalState.DefaultHighlightingStyle = language.HighlightingStyles[StringTable.GetString(2041806070)];
			lexicalState.LexicalStateTransitionLexicalState = syntaxLanguage.LexicalStates[StringResolver.GetString(664850511)];
			language.LexicalStates.Add(lexicalState);
			// Also inserted at index 0, so when this runs after AddMacroHighlighting on a shared
			// parent, the brace scope comes before the macro states.
			language.LexicalStates[StringTable3.GetString(664850526)].ChildLexicalStates.Insert(0, lexicalState);
			lexicalState.LexicalScopes.Add(new LexicalScope());
			lexicalState.LexicalScopes[0].StartLexicalPatternGroup = new LexicalPatternGroup(LexicalPatternType.Explicit, StringResolver.GetString(664850508), language.HighlightingStyles[StringDecoder.GetString(2041806106)], '{'.ToString());
			lexicalState.LexicalScopes[0].EndLexicalPatternGroup = new LexicalPatternGroup(LexicalPatternType.Explicit, StringDecryptor.DecodeString(2041806061), language.HighlightingStyles[StringTable2.GetString(2041806075)], '}'.ToString());
			language.IsUpdating = false;
		}
	}
}
