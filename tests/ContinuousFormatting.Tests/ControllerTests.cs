using System;
using System.Windows.Threading;
using VisualStudioStandIn;
using Xunit;

namespace FenreRix.ContinuousFormatting.Tests
{
	/// <summary>
	/// The controller as the package builds it, on the stand-in for Visual Studio, with the
	/// dispatcher pumped for a bounded time. The completion-list check needs WPF's editor and
	/// finds no active view here.
	/// </summary>
	public class ControllerTests : IDisposable
	{
		public ControllerTests()
		{
			folder = new AppDataFolder();
			package = new StandInPackage("16.0");
		}

		public void Dispose()
		{
			// The controller is null when a test failed before Start ran.
			controller?.Close();
			folder.Dispose();
		}

		[Fact]
		public void FormatsOnceAfterTheDelayAndAgainAfterTheNextEdit()
		{
			Start(new Settings { delayBeforeFormatting = Delay });

			package.Dte.EditLine(document, 1, "class A  {");
			// Delay / 3 is 100 ms, short of the 300 ms delay, so nothing has run yet. The next 600
			// ms pass the delay.
			Pump(Delay / 3);
			Assert.Empty(package.Dte.Executed);
			Pump(Delay * 2);
			Assert.Equal(new[] { "Edit.FormatDocument a.cs" }, package.Dte.Executed);
			// A further 600 ms with no edit brings no second run, so each edit formats once.
			Pump(Delay * 2);
			Assert.Single(package.Dte.Executed);

			package.Dte.EditLine(document, 3, "} ;");
			Pump(Delay * 2);
			Assert.Equal(2, package.Dte.Executed.Count);
		}

		[Fact]
		public void TheSecondFormatterRunsWhenTheSettingsChooseIt()
		{
			package.Dte.Commands["ReSharper.ReSharper_SilentCleanupCode"] = true;
			Start(new Settings { delayBeforeFormatting = Delay, codeFormatter = CodeFormatter.ReSharper });

			package.Dte.EditLine(document, 1, "class A  {");
			Pump(Delay * 2);
			Assert.Equal(new[] { "ReSharper.ReSharper_SilentCleanupCode a.cs" }, package.Dte.Executed);
		}

		[Theory]
		[InlineData("text selected")]
		[InlineData("space before the caret at the end of a line")]
		[InlineData("tab before the caret at the end of a line")]
		[InlineData("caret indented on an empty line")]
		[InlineData("unsupported language")]
		[InlineData("command unavailable")]
		public void NothingRunsWhile(string condition)
		{
			Start(new Settings { delayBeforeFormatting = Delay });

			package.Dte.EditLine(document, 1, "class A  {");
			// Each condition is set after the first edit, while the delay is still running.
			switch (condition)
			{
				case "text selected":
					document.TextSelected = true;
					break;
				// EditLine leaves the caret at the end of the line, so the space sits just before
				// the caret.
				case "space before the caret at the end of a line":
					package.Dte.EditLine(document, 1, "class A { ");
					break;
				case "tab before the caret at the end of a line":
					package.Dte.EditLine(document, 1, "class A {\t");
					break;
				case "caret indented on an empty line":
					document.CaretLine = 2;
					document.CaretColumn = 5;
					break;
				case "unsupported language":
					document.Language = "Basic";
					break;
				case "command unavailable":
					package.Dte.Commands["Edit.FormatDocument"] = false;
					break;
			}
			Pump(Delay * 2);
			Assert.Empty(package.Dte.Executed);
		}

		[Fact]
		public void SettingsSetAreSavedForTheNextStart()
		{
			Start(new Settings());
			controller.SetSettings(new Settings { delayBeforeFormatting = 1234, codeFormatter = CodeFormatter.CodeRush });
			controller.Close();

			// A new package with another version, reading from the same folder, stands for the
			// next start.
			controller = new Controller(new StandInPackage("17.0"));
			Assert.Equal(1234, controller.GetSettings().delayBeforeFormatting);
			Assert.Equal(CodeFormatter.CodeRush, controller.GetSettings().codeFormatter);
		}

		private void Start(Settings settings)
		{
			// Settings are saved before the controller is built, which loads them when it starts.
			Storage.Save(settings);
			controller = new Controller(package);
			// The document is opened after the controller exists, so the controller receives its
			// DocumentOpened event.
			document = package.Dte.Open("a.cs", "CSharp", "class A {", "", "}");
		}

		private static void Pump(int milliseconds)
		{
			var frame = new DispatcherFrame();
			var timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(milliseconds) };
			// The timer stops itself and ends the frame. PushFrame therefore returns after roughly
			// the given time, having run all dispatcher work queued meanwhile.
			timer.Tick += (sender, e) => { timer.Stop(); frame.Continue = false; };
			timer.Start();
			Dispatcher.PushFrame(frame);
		}

		private const int Delay = 300;

		private readonly AppDataFolder folder;
		private readonly StandInPackage package;
		private StandInDocument document;
		private Controller controller;
	}
}
