// Stand-in for Visual Studio: an open text document, its selection and its text points, all
// computed from the document's lines, caret and selection as a test sets them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace VisualStudioStandIn
{
	public class StandInDocument : StandInObject
	{
		public StandInDocument(string name, string language, string[] lines) : base("EnvDTE.Document")
		{
			Name = name;
			Language = language;
			Lines = lines.ToList();
			CaretLine = 1;
			CaretColumn = 1;
		}

		public string Name { get; }

		public string Language { get; set; }

		public readonly List<string> Lines;

		/// <summary>
		/// 1-based; the column counts virtual space past the end of the line.
		/// </summary>
		public int CaretLine, CaretColumn;

		public bool TextSelected;

		public readonly StandInObject TextDocument = new StandInObject("EnvDTE.TextDocument");

		public object Object(string kind)
		{
			return kind == "TextDocument" ? TextDocument.Proxy : null;
		}

		public object get_Selection()
		{
			return new Selection(this).Proxy;
		}

		private class Selection : StandInObject
		{
			public Selection(StandInDocument document) : base("EnvDTE.TextSelection")
			{
				this.document = document;
			}

			public bool IsEmpty => !document.TextSelected;

			public object get_ActivePoint()
			{
				return new StandInPoint(document, document.CaretLine, document.CaretColumn).Proxy;
			}

			private readonly StandInDocument document;
		}
	}

	/// <summary>
	/// A text, virtual and edit point at once.
	/// </summary>
	public class StandInPoint : StandInObject
	{
		public StandInPoint(StandInDocument document, int line, int column)
			: base("EnvDTE.TextPoint", "EnvDTE.VirtualPoint", "EnvDTE.EditPoint")
		{
			this.document = document;
			this.line = line;
			this.column = column;
		}

		public object get_Parent()
		{
			return document.TextDocument.Proxy;
		}

		public int LineLength => document.Lines[line - 1].Length;

		public int LineCharOffset => Math.Min(column, LineLength + 1);

		public bool AtEndOfLine => LineCharOffset > LineLength;

		public int VirtualDisplayColumn => column;

		public object CreateEditPoint()
		{
			return new StandInPoint(document, line, LineCharOffset).Proxy;
		}

		/// <summary>
		/// Moves left through the text, onto the end of the line before at the start of a line.
		/// </summary>
		public void CharLeft(int count)
		{
			int offset = Math.Max(0, Offset - count);
			line = 1;
			while (offset > LineLength)
			{
				offset -= LineLength + 1;
				line++;
			}
			column = offset + 1;
		}

		public string GetText(object point)
		{
			int other = Behind<StandInPoint>(point).Offset;
			return Text.Substring(Math.Min(Offset, other), Math.Abs(Offset - other));
		}

		private int Offset => document.Lines.Take(line - 1).Sum(text => text.Length + 1) + LineCharOffset - 1;

		private string Text => string.Join("\n", document.Lines);

		private readonly StandInDocument document;
		private int line;
		private int column;
	}
}
