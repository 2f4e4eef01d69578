/*
 * A SyntaxEditor semantic parser that builds outlining from brace tokens: "{" starts a node keyed
 * "{}" and "}" stops one. After a parse, for each node taken from OutliningNodes[Hidden, false]
 * whose previous node is also a brace node, it inserts a pair of nodes keyed "Language:" plus the
 * root language name just outside that pair. Nodes with that key show "Code Block..." when
 * collapsed.
 */
using System;
using ActiproSoftware.SyntaxEditor;
using System.Windows.Forms;

namespace WeldeLin
{
	public class SigmaDspParser : SemanticDefaultParser
	{
		#region Constructors
		public SigmaDspParser()
		{
		}
		#endregion

		#region Outlining
		public override AutomaticOutliningSupportType AutomaticOutliningSupportType
		{
			get
			{
				// TokenAction mode makes the editor call GetTokenOutliningAction for each token.
				return AutomaticOutliningSupportType.TokenAction;
			}
		}
		public override void GetTokenOutliningAction(TokenStream tokenStream, ref string outliningKey, ref OutliningNodeAction tokenAction)
		{
			if (tokenStream.Text == "{") 
			{
				outliningKey = "{}";
				tokenAction = OutliningNodeAction.Start;
			}
			else if (tokenStream.Text == "}") 
			{
				outliningKey = "{}";
				tokenAction = OutliningNodeAction.Stop;
			}
		}
		public override void PostParse(Document document, ActiproSoftware.SyntaxEditor.DocumentModification modification, SyntaxLanguage rootLanguage)
		{
			// Check base type
			if (rootLanguage != null)
			{
				// Loop through outlining nodes
				foreach (OutliningNode endNode in document.OutliningNodes[OutliningNodeVisibility.Hidden, false]) 
				{
					OutliningNode startNode = endNode.PreviousNode;
					// A node with no previous node has no start to pair with, so it is skipped.
					if (startNode == null) continue;
					if ((startNode.Key == "{}") && (endNode.Key == "{}"))
					{
						// Add new language outlining in between
						int endOffset = Math.Min(endNode.Range.EndOffset + 1, document.Text.Length);
						// The offsets move one character outside the pair and are clamped to 0 and
						// to the text length.
						int startOffset = Math.Max(startNode.Range.StartOffset - 1, 0);
						startNode = document.OutliningNodes.Insert(startOffset, 0, "Language:" + rootLanguage.Name);
						// The new node is expanded so that the inserted block does not start
						// collapsed.
						startNode.Expand();
						document.OutliningNodes.Insert(endOffset, 0, "Language:" + rootLanguage.Name);
					}
				}
			}
		}
		public override void SetOutliningNodeCollapsedText(OutliningNode node)
		{
			if (node.Text.Trim().StartsWith("Language:"))
				node.CollapsedText = "Code Block...";
			else
				base.SetOutliningNodeCollapsedText(node);
		}
		#endregion
	}
}
