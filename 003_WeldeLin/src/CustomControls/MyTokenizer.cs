/*
 * Turns lines of text into numbers: MyTokenizer splits a line into tokens, and SilLExpression
 * parses them by recursive descent. The tokenizer records every token it returns in TokenStack,
 * and EvalExpression hands that list to the parser, which walks it with the shared index next. Sum
 * calls Product, Product calls Power, Power calls Unary, and Unary recurses into Sum for brackets,
 * giving the usual precedence. Results holds the last array until ClearTargetState sets it to
 * null.
 */
using System;
using System.Collections;
using System.Globalization;

namespace CustomControls
{
	public enum TokenType
	{
		None,
		Number,
		Name,
		Operator,
		Separator,
		Error
	}

	public class Token
	{
		public TokenType type;
		public string value;

		public Token(TokenType type, string value)
		{
			this.type = type;
			this.value = value;
		}
	}

	/// <summary>
	/// Splits expression text into numbers, names, the operators + - * / ^ ( ) and line breaks,
	/// one token per GetToken call; any other character is an Error token. Blanks are skipped.
	/// </summary>
	public class MyTokenizer
	{
		private string text;
		private int pos;
		private TokenType type;
		/// <summary>
		/// Receives every token produced, Error tokens included, and is never cleared, so one
		/// tokenizer serves one text.
		/// </summary>
		private ArrayList stack = new ArrayList();

		public MyTokenizer(string text)
		{
			this.text = text == null ? "" : text;
			// Skipping leading blanks here makes FinishedParsing true at once for a line of only
			// spaces or tabs.
			SkipBlanks();
		}
		public bool FinishedParsing
		{
			get {return pos >= text.Length;}
		}
		public TokenType TokenType
		{
			get {return type;}
		}
		public ArrayList TokenStack
		{
			get {return stack;}
		}

		private void SkipBlanks()
		{
			while(pos < text.Length && (text[pos] == ' ' || text[pos] == '\t'))
				pos++;
		}

		/// <summary>
		/// Must not be called once FinishedParsing is true, because text[pos] is then out of range.
		/// </summary>
		public Token GetToken()
		{
			int start = pos;
			char c = text[pos];
			// Digits and dots mix freely, so "1.2.3" becomes one Number token that fails to parse
			// later.
			if(char.IsDigit(c) || c == '.')
			{
				type = TokenType.Number;
				while(pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'))
					pos++;
				if(pos < text.Length && (text[pos] == 'e' || text[pos] == 'E'))
				{
					pos++;
					if(pos < text.Length && (text[pos] == '+' || text[pos] == '-')) pos++;
					while(pos < text.Length && char.IsDigit(text[pos])) pos++;
				}
			}
			else if(char.IsLetter(c) || c == '_')
			{
				type = TokenType.Name;
				while(pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_'))
					pos++;
			}
			else if("+-*/^()".IndexOf(c) >= 0)
			{
				type = TokenType.Operator;
				pos++;
			}
			else if(c == '\r' || c == '\n')
			{
				type = TokenType.Separator;
				pos++;
			}
			else
			{
				type = TokenType.Error;
				pos++;
			}
			Token token = new Token(type, text.Substring(start, pos - start));
			stack.Add(token);
			if(type != TokenType.Error) SkipBlanks();
			return token;
		}
	}

	/// <summary>
	/// Works out each line of a text as an arithmetic expression (numbers, + - * / ^, brackets,
	/// signs); EvalExpression gives one value per line that is not empty and throws a
	/// FormatException naming the first line that is no expression.
	/// </summary>
	public class SilLExpression
	{
		private string text;
		private ArrayList tokens;
		private int next;
		private double[] results;

		public SilLExpression(string text)
		{
			this.text = text == null ? "" : text;
		}
		public double[] Results
		{
			get {return results;}
		}
		public void ClearTargetState()
		{
			results = null;
		}

		public double[] EvalExpression()
		{
			ArrayList values = new ArrayList();
			// Trim below removes the '\r' of CRLF line ends, and blank lines yield no tokens and
			// no value, so "1+1\n\n2" gives {2, 2}.
			string[] lines = text.Split('\n');
			for(int i = 0; i < lines.Length; i++)
			{
				MyTokenizer tokenizer = new MyTokenizer(lines[i].Trim());
				while(!tokenizer.FinishedParsing)
					if(tokenizer.GetToken().type == TokenType.Error)
						throw new FormatException("Line " + (i + 1) + ": unknown character");
				if(tokenizer.TokenStack.Count == 0)
					continue;
				tokens = tokenizer.TokenStack;
				next = 0;
				double val = Sum();
				if(next != tokens.Count)
					throw new FormatException("Line " + (i + 1) + ": unexpected " + Peek());
				values.Add(val);
			}
			results = (double[])values.ToArray(typeof(double));
			return results;
		}

		private string Peek()
		{
			// Gives "" past the end, which ends every operator loop.
			return next < tokens.Count ? ((Token)tokens[next]).value : "";
		}
		private double Sum()
		{
			double val = Product();
			while(Peek() == "+" || Peek() == "-")
				val = ((Token)tokens[next++]).value == "+" ? val + Product() : val - Product();
			return val;
		}
		private double Product()
		{
			double val = Power();
			while(Peek() == "*" || Peek() == "/")
				val = ((Token)tokens[next++]).value == "*" ? val * Power() : val / Power();
			return val;
		}
		private double Power()
		{
			double val = Unary();
			// Right-associative through recursion: "2^3^2" is 2^9 = 512. Because signs are read in
			// Unary first, "-2^2" is (-2)^2 = 4.
			if(Peek() == "^")
			{
				next++;
				return Math.Pow(val, Power());
			}
			return val;
		}
		private double Unary()
		{
			if(Peek() == "-") { next++; return -Unary(); }
			if(Peek() == "+") { next++; return Unary(); }
			if(Peek() == "(")
			{
				next++;
				double val = Sum();
				// These messages carry no line number, unlike those thrown in EvalExpression.
				if(Peek() != ")") throw new FormatException("missing )");
				next++;
				return val;
			}
			double d;
			// InvariantCulture keeps '.' as the decimal point whatever the system culture is.
			if(next < tokens.Count && ((Token)tokens[next]).type == TokenType.Number
				&& double.TryParse(Peek(), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
			{
				next++;
				return d;
			}
			throw new FormatException("unexpected " + Peek());
		}
	}
}
