// Stand-in for Visual Studio: its DTE. Tests open, edit and close documents here, which raises
// the document and text editor events as Visual Studio does, and read which commands ran.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace VisualStudioStandIn
{
	public class StandInDte : StandInObject
	{
		public StandInDte(string version)
		{
			Version = version;
			events = new EventsObject(this);
			commands = new CommandsObject(this);
		}

		public string Version { get; }

		public StandInDocument Active;

		/// <summary>
		/// Known command names and whether each is available now.
		/// </summary>
		public readonly Dictionary<string, bool> Commands = new Dictionary<string, bool> { { "Edit.FormatDocument", true } };

		/// <summary>
		/// "command document" for each command run.
		/// </summary>
		public readonly List<string> Executed = new List<string>();

		public object ProxyFor(Assembly interopAssembly)
		{
			if (!proxies.ContainsKey(interopAssembly))
				proxies[interopAssembly] = CreateProxy(interopAssembly.GetType("EnvDTE80.DTE2"));
			return proxies[interopAssembly];
		}

		public StandInDocument Open(string name, string language, params string[] lines)
		{
			var document = new StandInDocument(name, language, lines);
			Active = document;
			documentEvents.Raise("DocumentOpened", document.Proxy);
			return document;
		}

		public void Close(StandInDocument document)
		{
			documentEvents.Raise("DocumentClosing", document.Proxy);
			if (Active == document)
				Active = null;
		}

		/// <summary>
		/// Replaces a line's text (1-based) and leaves the caret at its end.
		/// </summary>
		public void EditLine(StandInDocument document, int line, string text)
		{
			document.Lines[line - 1] = text;
			document.CaretLine = line;
			document.CaretColumn = text.Length + 1;
			textEditorEvents.Raise("LineChanged", new StandInPoint(document, line, 1).Proxy,
				new StandInPoint(document, line, text.Length + 1).Proxy, 0);
		}

		public object get_Events()
		{
			return events.Proxy;
		}

		public object get_ActiveDocument()
		{
			return Active?.Proxy;
		}

		public object get_Commands()
		{
			return commands.Proxy;
		}

		/// <summary>
		/// Unlike Visual Studio, which runs the named command, this stub only records it with the
		/// active document's name and ignores the arguments.
		/// </summary>
		public void ExecuteCommand(string command, string arguments)
		{
			Executed.Add(command + " " + Active?.Name);
		}

		private class EventsObject : StandInObject
		{
			public EventsObject(StandInDte dte) : base("EnvDTE.Events")
			{
				this.dte = dte;
			}

			/// <summary>
			/// The document filter is ignored, so every document's events come through; Visual
			/// Studio raises only those of the filtering document.
			/// </summary>
			public object get_DocumentEvents(object document)
			{
				return dte.documentEvents.Proxy;
			}

			/// <summary>
			/// The filter is ignored here as well; Visual Studio passes on only the line changes of
			/// the filtering text document.
			/// </summary>
			public object get_TextEditorEvents(object textDocumentFilter)
			{
				return dte.textEditorEvents.Proxy;
			}

			private readonly StandInDte dte;
		}

		private class CommandsObject : StandInObject
		{
			public CommandsObject(StandInDte dte) : base("EnvDTE80.Commands2", "EnvDTE.Commands")
			{
				this.dte = dte;
			}

			public object Item(object index, int id)
			{
				if (!dte.Commands.ContainsKey((string)index))
					throw new ArgumentException("Value does not fall within the expected range.");
				return new CommandObject(dte.Commands[(string)index]).Proxy;
			}

			private readonly StandInDte dte;
		}

		private class CommandObject : StandInObject
		{
			public CommandObject(bool isAvailable) : base("EnvDTE.Command")
			{
				IsAvailable = isAvailable;
			}

			public bool IsAvailable { get; }
		}

		private readonly StandInObject events;
		private readonly StandInObject commands;
		private readonly StandInObject documentEvents = new StandInObject("EnvDTE.DocumentEvents");
		private readonly StandInObject textEditorEvents = new StandInObject("EnvDTE.TextEditorEvents");
		private readonly Dictionary<Assembly, object> proxies = new Dictionary<Assembly, object>();
	}
}
