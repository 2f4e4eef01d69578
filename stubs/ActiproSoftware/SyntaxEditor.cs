// Stand-in for the third-party ActiproSoftware.SyntaxEditor code editor (no registry serves it):
// only the types and members that 003 (CodeEditor, SigmaDspParser) and 005 (TableEditor,
// FunctionParser, NewParameterGridItem) use. The editor is a plain multi-line TextBox; its
// Document keeps the text, runs the language's semantic parser on every change and keeps the
// outlining nodes the parser builds. Looks, margins and views are only stored. Not the real library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
	public enum ActiveView {TopLeft, TopRight, BottomLeft, BottomRight}
	public enum DocumentClipboardFormat {Text, ActiproSyntaxEditor}
	public enum DropMode {Cursor, Selection}
	public enum SplitViewType {Horizontal, Vertical, Four}
	public enum ScrollBarVisibility {Auto, Always, Never}
	/// <summary>
	/// How a parser builds outlining: not at all, or token by token through GetTokenOutliningAction.
	/// </summary>
	public enum AutomaticOutliningSupportType {None, TokenAction}
	public enum OutliningNodeAction {None, Start, Stop}
	/// <summary>
	/// Visible nodes show a folding mark; Hidden ones take part in folding without a mark.
	/// </summary>
	public enum OutliningNodeVisibility {Visible, Hidden}

	public delegate void TriggerEventHandler(object sender, TriggerEventArgs e);
	public delegate void DocumentModificationEventHandler(object sender, DocumentModificationEventArgs e);
	public delegate void TaskDelegateWorkCallback(object parameter);

	/// <summary>
	/// An editor trigger that fired; this stand-in defines no triggers, so Trigger is never raised.
	/// </summary>
	public class TriggerEventArgs : EventArgs
	{
		private string key;
		public TriggerEventArgs(string key)
		{
			this.key = key;
		}
		public string Key
		{
			get { return key; }
		}
	}

	/// <summary>
	/// One change of a document's text: where it starts, what was removed and what was put in.
	/// </summary>
	public class DocumentModification
	{
		private int offset;
		private string deletedtext;
		private string insertedtext;
		public DocumentModification(int offset, string deletedText, string insertedText)
		{
			this.offset = offset;
			this.deletedtext = deletedText;
			this.insertedtext = insertedText;
		}
		public int Offset
		{
			get { return offset; }
		}
		public string DeletedText
		{
			get { return deletedtext; }
		}
		public string InsertedText
		{
			get { return insertedtext; }
		}
	}

	public class DocumentModificationEventArgs : EventArgs
	{
		private DocumentModification modification;
		public DocumentModificationEventArgs(DocumentModification modification)
		{
			this.modification = modification;
		}
		public DocumentModification Modification
		{
			get { return modification; }
		}
	}

	public class TextRange
	{
		private int startoffset;
		private int endoffset;
		public TextRange(int startOffset, int endOffset)
		{
			this.startoffset = startOffset;
			this.endoffset = endOffset;
		}
		public int StartOffset
		{
			get { return startoffset; }
		}
		public int EndOffset
		{
			get { return endoffset; }
		}
	}

	/// <summary>
	/// The token the parser is looking at: its text and where it starts in the document.
	/// </summary>
	public class TokenStream
	{
		private string text;
		private int offset;
		public TokenStream(string text, int offset)
		{
			this.text = text;
			this.offset = offset;
		}
		public string Text
		{
			get { return text; }
		}
		public int Offset
		{
			get { return offset; }
		}
	}

	/// <summary>
	/// A foldable span of the document. Nodes from braces take the text they span; nodes put in
	/// by Insert take the text they were given.
	/// </summary>
	public class OutliningNode
	{
		private OutliningNodeCollection owner;
		private string key;
		private TextRange range;
		private string text;
		private string collapsedtext = "...";
		private bool expanded = true;
		private OutliningNodeVisibility visibility = OutliningNodeVisibility.Visible;

		internal OutliningNode(OutliningNodeCollection owner, string key, TextRange range, string text)
		{
			this.owner = owner;
			this.key = key;
			this.range = range;
			this.text = text;
		}
		public string Key
		{
			get { return key; }
		}
		public TextRange Range
		{
			get { return range; }
		}
		public string Text
		{
			get { return text; }
		}
		public string CollapsedText
		{
			get { return collapsedtext; }
			set { collapsedtext = value; }
		}
		public bool Expanded
		{
			get { return expanded; }
		}
		public OutliningNodeVisibility Visibility
		{
			get { return visibility; }
			set { visibility = value; }
		}
		/// <summary>
		/// The node before this one in document order, or null for the first.
		/// </summary>
		public OutliningNode PreviousNode
		{
			get
			{
				int index = owner.IndexOf(this);
				return index > 0 ? owner[index-1] : null;
			}
		}
		public void Expand()
		{
			expanded = true;
		}
		public void Collapse()
		{
			expanded = false;
		}
	}

	/// <summary>
	/// The document's outlining nodes, kept in order of their start offsets.
	/// </summary>
	public class OutliningNodeCollection : IEnumerable<OutliningNode>
	{
		private Document document;
		private List<OutliningNode> nodes = new List<OutliningNode>();

		internal OutliningNodeCollection(Document document)
		{
			this.document = document;
		}
		public int Count
		{
			get { return nodes.Count; }
		}
		public OutliningNode this[int index]
		{
			get { return nodes[index]; }
		}
		/// <summary>
		/// A copy of the nodes up to the given visibility (Hidden gives all of them), only the
		/// collapsed ones when collapsedOnly is set; the copy can be walked while nodes are added.
		/// </summary>
		public IEnumerable<OutliningNode> this[OutliningNodeVisibility visibility, bool collapsedOnly]
		{
			get
			{
				List<OutliningNode> list = new List<OutliningNode>();
				foreach(OutliningNode node in nodes)
					if(node.Visibility <= visibility && (!collapsedOnly || !node.Expanded))
						list.Add(node);
				return list;
			}
		}
		public int IndexOf(OutliningNode node)
		{
			return nodes.IndexOf(node);
		}
		/// <summary>
		/// Adds a node of the given length at offset whose text (and key) is text.
		/// </summary>
		public OutliningNode Insert(int offset, int length, string text)
		{
			return Add(text, offset, offset+length, text);
		}
		internal OutliningNode Add(string key, int startOffset, int endOffset, string text)
		{
			OutliningNode node = new OutliningNode(this, key, new TextRange(startOffset, endOffset), text);
			int i = 0;
			while(i < nodes.Count && nodes[i].Range.StartOffset <= startOffset) i++;
			nodes.Insert(i, node);
			return node;
		}
		internal void Clear()
		{
			nodes.Clear();
		}
		public IEnumerator<OutliningNode> GetEnumerator()
		{
			return nodes.GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return nodes.GetEnumerator();
		}
	}

	/// <summary>
	/// A language: its name and the semantic parser run on each change of a document in it.
	/// </summary>
	public class SyntaxLanguage
	{
		private string name;
		private SemanticDefaultParser semanticparser;
		public SyntaxLanguage(string name, SemanticDefaultParser semanticParser)
		{
			this.name = name;
			this.semanticparser = semanticParser;
		}
		public string Name
		{
			get { return name; }
		}
		public SemanticDefaultParser SemanticParser
		{
			get { return semanticparser; }
		}
	}

	/// <summary>
	/// Base of semantic parsers. Parse cuts the text into tokens (words, numbers, single other
	/// characters; white space skipped), asks GetTokenOutliningAction of each token when
	/// AutomaticOutliningSupportType is TokenAction, pairs Start and Stop actions of one key into
	/// outlining nodes (innermost first), then calls PostParse and sets each node's collapsed text.
	/// </summary>
	public class SemanticDefaultParser
	{
		public virtual AutomaticOutliningSupportType AutomaticOutliningSupportType
		{
			get { return AutomaticOutliningSupportType.None; }
		}
		public virtual void GetTokenOutliningAction(TokenStream tokenStream, ref string outliningKey, ref OutliningNodeAction tokenAction)
		{
		}
		public virtual void PostParse(Document document, DocumentModification modification, SyntaxLanguage rootLanguage)
		{
		}
		public virtual void SetOutliningNodeCollapsedText(OutliningNode node)
		{
			node.CollapsedText = "...";
		}

		public void Parse(Document document, DocumentModification modification)
		{
			string text = document.Text;
			document.OutliningNodes.Clear();
			if(AutomaticOutliningSupportType == AutomaticOutliningSupportType.TokenAction)
			{
				List<string> keys = new List<string>();
				List<int> starts = new List<int>();
				int i = 0;
				while(i < text.Length)
				{
					int start = i;
					if(Char.IsWhiteSpace(text[i])) { i++; continue; }
					if(Char.IsLetterOrDigit(text[i]) || text[i] == '_')
						while(i < text.Length && (Char.IsLetterOrDigit(text[i]) || text[i] == '_')) i++;
					else
						i++;
					string key = null;
					OutliningNodeAction action = OutliningNodeAction.None;
					GetTokenOutliningAction(new TokenStream(text.Substring(start, i-start), start), ref key, ref action);
					if(action == OutliningNodeAction.Start)
					{
						keys.Add(key);
						starts.Add(start);
					}
					else if(action == OutliningNodeAction.Stop)
					{
						int open = keys.LastIndexOf(key);
						if(open < 0) continue;
						document.OutliningNodes.Add(key, starts[open], i, text.Substring(starts[open], i-starts[open]));
						keys.RemoveRange(open, keys.Count-open);
						starts.RemoveRange(open, starts.Count-open);
					}
				}
			}
			PostParse(document, modification, document.Language);
			foreach(OutliningNode node in document.OutliningNodes)
				SetOutliningNodeCollapsedText(node);
		}
	}

	public class EditorMarginWidths
	{
		private int activecodeoutliningmargin, imagemargin, indicatormargin, inactivecodeoutliningmargin;
		private int linenumbermargin, padding, shadow, showlinesasgroup, smarttagmargin;
		public int ActiveCodeOutliningMargin { get { return activecodeoutliningmargin; } set { activecodeoutliningmargin = value; } }
		public int ImageMargin { get { return imagemargin; } set { imagemargin = value; } }
		public int IndicatorMargin { get { return indicatormargin; } set { indicatormargin = value; } }
		public int InactiveCodeOutliningMargin { get { return inactivecodeoutliningmargin; } set { inactivecodeoutliningmargin = value; } }
		public int LineNumberMargin { get { return linenumbermargin; } set { linenumbermargin = value; } }
		public int Padding { get { return padding; } set { padding = value; } }
		public int Shadow { get { return shadow; } set { shadow = value; } }
		public int ShowLinesAsGroup { get { return showlinesasgroup; } set { showlinesasgroup = value; } }
		public int SmartTagMargin { get { return smarttagmargin; } set { smarttagmargin = value; } }
	}

	public class EditorMargin
	{
		private int totalthickness;
		private EditorMarginWidths widths = new EditorMarginWidths();
		public int TotalThickness { get { return totalthickness; } set { totalthickness = value; } }
		public EditorMarginWidths Widths { get { return widths; } }
	}

	public class AppearanceSettings
	{
		private EditorMargin editormargin = new EditorMargin();
		public EditorMargin EditorMargin { get { return editormargin; } }
	}

	/// <summary>
	/// The text being edited. Setting Text (from code or from the editor) runs the language's
	/// semantic parser and raises Modified.
	/// </summary>
	public class Document
	{
		private string text = "";
		private SyntaxLanguage language;
		private OutliningNodeCollection outliningnodes;
		private Hashtable tokens = new Hashtable();
		private AppearanceSettings appearancesettings = new AppearanceSettings();
		private string activedesigntimelanguage = "";
		private string[] designtimelanguages = new string[0];
		private string languagefilepath = "";

		public Document()
		{
			outliningnodes = new OutliningNodeCollection(this);
		}

		public event DocumentModificationEventHandler Modified;

		public string Text
		{
			get { return text; }
			set
			{
				string newtext = value == null ? "" : value;
				if(newtext == text) return;
				DocumentModification modification = new DocumentModification(0, text, newtext);
				text = newtext;
				Reparse(modification);
				if(Modified != null) Modified(this, new DocumentModificationEventArgs(modification));
			}
		}
		public SyntaxLanguage Language
		{
			get { return language; }
			set
			{
				language = value;
				Reparse(new DocumentModification(0, text, text));
			}
		}
		public OutliningNodeCollection OutliningNodes
		{
			get { return outliningnodes; }
		}
		/// <summary>
		/// Display attributes by token key, as set by the caller.
		/// </summary>
		public Hashtable Tokens
		{
			get { return tokens; }
		}
		public AppearanceSettings AppearanceSettings
		{
			get { return appearancesettings; }
		}
		public string ActiveDesignTimeLanguage
		{
			get { return activedesigntimelanguage; }
			set { activedesigntimelanguage = value; }
		}
		public string[] DesignTimeLanguages
		{
			get { return designtimelanguages; }
			set { designtimelanguages = value; }
		}
		public string LanguageFilePath
		{
			get { return languagefilepath; }
			set { languagefilepath = value; }
		}

		private void Reparse(DocumentModification modification)
		{
			if(language != null && language.SemanticParser != null)
				language.SemanticParser.Parse(this, modification);
			else
				outliningnodes.Clear();
		}
	}

	/// <summary>
	/// The editor control: a multi-line TextBox whose text is its Document's text.
	/// </summary>
	public class SyntaxEditor : TextBox, ISupportInitialize
	{
		private Document document;
		private ActiveView activeview = ActiveView.BottomRight;
		private DocumentClipboardFormat documentclipboardformat;
		private DropMode dropmode;
		private SplitViewType splitviewtype;
		private ScrollBarVisibility vscrollbarvisibility = ScrollBarVisibility.Auto;
		private Color grayedselectiontextcolor, hiddenlinemarkercolor, inactiveselectionbackcolor;
		private Color inactiveselectiontextcolor, selectionforecolor, selectionunfocusedforecolor;
		private int indentwidth = 4, intralineadornmentspacing, leftmarginwidth;
		private bool linenumbermarginvisible, saved, showfoldinglines, showwhitespace, smoothscrolling;
		private bool splitview, highlightcurrentline, showhorizontalscrollbar = true;

		public SyntaxEditor()
		{
			this.Multiline = true;
			this.AcceptsReturn = true;
			this.AcceptsTab = true;
			this.WordWrap = false;
			this.ScrollBars = ScrollBars.Both;
			document = new Document();
			document.Modified += new DocumentModificationEventHandler(document_Modified);
		}

		public event TriggerEventHandler Trigger;
		public event DocumentModificationEventHandler DocumentModified;

		public Document Document
		{
			get { return document; }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			document.Text = base.Text;
			base.OnTextChanged(e);
		}

		private void document_Modified(object sender, DocumentModificationEventArgs e)
		{
			if(base.Text != document.Text) base.Text = document.Text;
			saved = false;
			if(DocumentModified != null) DocumentModified(this, e);
		}

		protected virtual void OnTrigger(TriggerEventArgs e)
		{
			if(Trigger != null) Trigger(this, e);
		}

		public ActiveView ActiveView { get { return activeview; } set { activeview = value; } }
		public DocumentClipboardFormat DocumentClipboardFormat { get { return documentclipboardformat; } set { documentclipboardformat = value; } }
		public DropMode DropMode { get { return dropmode; } set { dropmode = value; } }
		public SplitViewType SplitViewType { get { return splitviewtype; } set { splitviewtype = value; } }
		public ScrollBarVisibility VScrollBarVisibility
		{
			get { return vscrollbarvisibility; }
			set
			{
				vscrollbarvisibility = value;
				UpdateScrollBars();
			}
		}
		public bool ShowHorizontalScrollBar
		{
			get { return showhorizontalscrollbar; }
			set
			{
				showhorizontalscrollbar = value;
				UpdateScrollBars();
			}
		}
		public Color GrayedSelectionTextColor { get { return grayedselectiontextcolor; } set { grayedselectiontextcolor = value; } }
		public Color HiddenLineMarkerColor { get { return hiddenlinemarkercolor; } set { hiddenlinemarkercolor = value; } }
		public Color InactiveSelectionBackColor { get { return inactiveselectionbackcolor; } set { inactiveselectionbackcolor = value; } }
		public Color InactiveSelectionTextColor { get { return inactiveselectiontextcolor; } set { inactiveselectiontextcolor = value; } }
		public Color SelectionForeColor { get { return selectionforecolor; } set { selectionforecolor = value; } }
		public Color SelectionUnfocusedForeColor { get { return selectionunfocusedforecolor; } set { selectionunfocusedforecolor = value; } }
		public int IndentWidth { get { return indentwidth; } set { indentwidth = value; } }
		public int IntraLineAdornmentSpacing { get { return intralineadornmentspacing; } set { intralineadornmentspacing = value; } }
		public int LeftMarginWidth { get { return leftmarginwidth; } set { leftmarginwidth = value; } }
		public bool LineNumberMarginVisible { get { return linenumbermarginvisible; } set { linenumbermarginvisible = value; } }
		/// <summary>
		/// Cleared on every change of the document.
		/// </summary>
		public bool Saved { get { return saved; } set { saved = value; } }
		public bool ShowFoldingLines { get { return showfoldinglines; } set { showfoldinglines = value; } }
		public bool ShowWhitespace { get { return showwhitespace; } set { showwhitespace = value; } }
		public bool SmoothScrolling { get { return smoothscrolling; } set { smoothscrolling = value; } }
		public bool SmoothScroll { get { return smoothscrolling; } set { smoothscrolling = value; } }
		public bool SplitView { get { return splitview; } set { splitview = value; } }
		public bool HighlightCurrentLine { get { return highlightcurrentline; } set { highlightcurrentline = value; } }

		private void UpdateScrollBars()
		{
			bool v = vscrollbarvisibility != ScrollBarVisibility.Never;
			this.ScrollBars = v ? (showhorizontalscrollbar ? ScrollBars.Both : ScrollBars.Vertical) : (showhorizontalscrollbar ? ScrollBars.Horizontal : ScrollBars.None);
		}

		void ISupportInitialize.BeginInit()
		{
		}
		void ISupportInitialize.EndInit()
		{
		}
	}
}
