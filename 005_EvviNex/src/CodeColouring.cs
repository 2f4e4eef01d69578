using System;
using System.Collections;
using System.Drawing;
using System.Threading;
using ActiproSoftware.SyntaxEditor;

namespace EvviNex
{
	/// <summary>
	/// A colour given to a kind of token of parameter code.
	/// </summary>
	public class TokenColor
	{
		public string Token;
		public Color Attributes;

		public TokenColor(string token, Color attributes)
		{
			Token = token;
			Attributes = attributes;
		}
	}

	/// <summary>
	/// The token colours of a code language.
	/// </summary>
	public class LexBuffer
	{
		public string Language;
		public TokenColor[] TokenColors;
	}

	/// <summary>
	/// Lexer state of parameter code: the colours of its token kinds, as the grid rows show them
	/// (known variables blue, unknown names red, the rest black).
	/// </summary>
	public class LexerProc
	{
		public LexBuffer Buffer;

		public void OnStateInitialize(ref LexBuffer buffer, string language, bool caseSensitive, bool keepState)
		{
			if (buffer == null || !keepState)
			{
				buffer = new LexBuffer();
				buffer.TokenColors = new TokenColor[] { new TokenColor("Default", Color.Black),
					new TokenColor("Variable", Color.Blue), new TokenColor("Unknown", Color.Red) };
			}
			buffer.Language = language;
			Buffer = buffer;
		}
		public Color ColorOf(string kind)
		{
			foreach (TokenColor tc in Buffer.TokenColors)
				if (tc.Token == kind) return tc.Attributes;
			return Color.Black;
		}
	}

	/// <summary>
	/// Colours the names in a code document: each name of the variables list gets the lexer's
	/// "Variable" colour, any other name its "Unknown" colour, in the document's Tokens.
	/// </summary>
	public class ExpParser
	{
		public LexerProc lex_ana;
		private ArrayList variables;
		private Document document;

		public ExpParser(int start, int end, ArrayList variables)
		{
			this.variables = variables == null ? new ArrayList() : variables;
		}

		/// <summary>
		/// Keeps the document and runs the parse callback on it once.
		/// </summary>
		public void OnStateInitialize(Document document, TaskDelegateWorkCallback callback, int delay, ThreadPriority priority, object parameter)
		{
			this.document = document;
			callback(parameter);
		}

		public void DoParse(object parameter)
		{
			string text = document.Text;
			int i = 0;
			while (i < text.Length)
			{
				if (!char.IsLetter(text[i]) && text[i] != '_') { i++; continue; }
				int start = i;
				while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_')) i++;
				string name = text.Substring(start, i - start);
				document.Tokens[name] = lex_ana.ColorOf(variables.Contains(name) ? "Variable" : "Unknown");
			}
		}
	}
}
