/*
 * Restructures the table of contents by a level template chosen in the LevelTemplate dialog.
 * A template is a list of per-level patterns separated by ';', the first one for the top level:
 * "Часть; Глава; §" or "1.; 1.1.; 1.1.1.". A pattern is either a numbering mask, made of number
 * groups each followed by a dot ("1" stands for an arabic number, "I" for a roman one), or a title
 * prefix word. Each node, in document order, gets the level of the first pattern that matches the
 * start of its title; a node that matches nothing goes one level below the last matched node.
 */
using System;
using System.Collections.Generic;
using Aga.Controls.Tree;

namespace PdfDjvuBookmarker.TreeControl
{
	public class Templates
	{
		private List<string> _patterns = new List<string>();

		/// <summary>
		/// Reads the template and moves every node of the model to the level its title matches
		/// </summary>
		/// <param name="template">Patterns of the levels separated by ';', the top level first</param>
		/// <param name="model">Model of the tree, restructured in place</param>
		public Templates(string template, TreeModel model)
		{
			foreach (string pattern in (template ?? string.Empty).Split(';'))
			{
				if (pattern.Trim().Length > 0)
				{
					_patterns.Add(pattern.Trim());
				}
			}
			if (_patterns.Count == 0)
			{
				return;
			}

			List<Node> nodes = new List<Node>();
			CollectNodes(model.Nodes, nodes);

			// levels in document order; a node is at most one level below the previous one
			int[] levels = new int[nodes.Count];
			int lastMatched = -1;
			for (int i = 0; i < nodes.Count; i++)
			{
				int matched = GetLevel(nodes[i].Text);
				int level = matched < 0 ? lastMatched + 1 : matched;
				level = Math.Min(level, i == 0 ? 0 : levels[i - 1] + 1);
				if (matched >= 0)
				{
					lastMatched = level;
				}
				levels[i] = level;
			}

			foreach (Node node in nodes)
			{
				node.Nodes.Clear();
			}
			model.Nodes.Clear();

			List<Node> parents = new List<Node>();
			for (int i = 0; i < nodes.Count; i++)
			{
				parents.RemoveRange(levels[i], parents.Count - levels[i]);
				if (levels[i] == 0)
				{
					model.Nodes.Add(nodes[i]);
				}
				else
				{
					parents[levels[i] - 1].Nodes.Add(nodes[i]);
				}
				parents.Add(nodes[i]);
				(nodes[i] as MyNode).Id = i;
			}
		}

		private static void CollectNodes(IList<Node> collection, List<Node> nodes)
		{
			foreach (Node node in collection)
			{
				nodes.Add(node);
				CollectNodes(node.Nodes, nodes);
			}
		}

		/// <summary>
		/// Gives the level of the first pattern that matches the start of the title
		/// </summary>
		/// <returns>Level from 0, or -1 when no pattern matches</returns>
		private int GetLevel(string title)
		{
			string s = (title ?? string.Empty).TrimStart();
			for (int i = 0; i < _patterns.Count; i++)
			{
				if (IsMask(_patterns[i]) ? MatchesMask(_patterns[i], s) : MatchesWord(_patterns[i], s))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Tells a numbering mask: groups of digits or roman numerals, each followed by a dot
		/// </summary>
		private static bool IsMask(string pattern)
		{
			string[] groups = pattern.TrimEnd('.').Split('.');
			foreach (string group in groups)
			{
				if (!IsDigital(group) && !(group.Length > 0 && Structure.IsRoman(group)))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Checks that the title starts with as many number groups of the same kinds as the mask has;
		/// the dot after the last group may be missing in the title
		/// </summary>
		private static bool MatchesMask(string mask, string title)
		{
			string[] groups = mask.TrimEnd('.').Split('.');
			int pos = 0;
			for (int g = 0; g < groups.Length; g++)
			{
				bool digital = IsDigital(groups[g]);
				int start = pos;
				while (pos < title.Length && (digital ? char.IsDigit(title[pos]) && title[pos] < 128 : Structure.IsRoman(title[pos])))
				{
					pos++;
				}
				if (pos == start)
				{
					return false;
				}
				if (pos < title.Length && title[pos] == '.')
				{
					pos++;
				}
				else if (g < groups.Length - 1)
				{
					return false;
				}
				else if (pos < title.Length && char.IsLetter(title[pos]))
				{
					return false;
				}
			}
			// a further number group means a deeper level
			return pos == title.Length || !char.IsDigit(title[pos]);
		}

		/// <summary>
		/// Checks that the title starts with the word, ignoring case, and the word does not go on
		/// </summary>
		private static bool MatchesWord(string word, string title)
		{
			if (!title.StartsWith(word, StringComparison.CurrentCultureIgnoreCase))
			{
				return false;
			}
			return !char.IsLetter(word[word.Length - 1]) || title.Length == word.Length || !char.IsLetter(title[word.Length]);
		}

		/// <summary>
		/// Tells a page number: a non-empty string of digits 0-9 that fits in an Int32
		/// </summary>
		public static bool IsDigital(string s)
		{
			if (string.IsNullOrEmpty(s))
			{
				return false;
			}
			foreach (char c in s)
			{
				if (c < '0' || c > '9')
				{
					return false;
				}
			}
			int value;
			return int.TryParse(s, out value);
		}
	}
}
