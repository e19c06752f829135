/*
 * Options page built in code as a WPF panel with a delay text box, a formatter combo box, and a
 * registration status line with a button. It keeps no state beyond its controls: Init fills them
 * from the package's current settings, and OnApply builds a new Settings from them and hands it to
 * the package. Closing the page refills the controls, so edits that were not applied are
 * discarded. The button runs the package's registration flow and then refreshes the status line.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Runtime.InteropServices;

using Microsoft.VisualStudio.Shell;

namespace FenreRix.ContinuousFormatting
{

[Guid(GuidList.guidPageGeneralString)]
internal class OptionsPageGeneral : UIElementDialogPage
{
	public OptionsPageGeneral()
	{
		try
		{
			host = new StackPanel();

			// Shared minimum widths keep the labels and controls of both rows aligned in columns.
			const int LabelWidth = 170;
			const int ControlWidth = 100;

			var delayPanel = new StackPanel();
			delayPanel.Orientation = Orientation.Horizontal;
			delayPanel.Margin = new Thickness(0, 0, 0, 7);

			var delayLabel = new Label();
			delayLabel.Margin = new Thickness(0, 0, 0, 0);
			delayLabel.Padding = new Thickness(0, 1, 5, 0);
			delayLabel.MinWidth = LabelWidth;
			delayLabel.Content = "Delay before formatting, ms:";
			delayPanel.Children.Add(delayLabel);

			delayBox = new TextBox();
			delayBox.TextAlignment = TextAlignment.Right;
			delayBox.MinWidth = ControlWidth;
			delayPanel.Children.Add(delayBox);

			host.Children.Add(delayPanel);

			var formattersPanel = new StackPanel();
			formattersPanel.Orientation = Orientation.Horizontal;

			var formattersListLabel = new Label();
			formattersListLabel.Margin = new Thickness(0, 0, 0, 0);
			formattersListLabel.Padding = new Thickness(0, 3, 5, 0);
			formattersListLabel.MinWidth = LabelWidth;
			formattersListLabel.Content = "Code formatter:";
			formattersPanel.Children.Add(formattersListLabel);

			codeFormattersList = new ComboBox();
			codeFormattersList.MinWidth = ControlWidth;
			// The item order is the index mapping used by the switches in both Init and OnApply,
			// so any reordering must be matched in both.
			codeFormattersList.Items.Add("Visual Studio");
			codeFormattersList.Items.Add("ReSharper");
			codeFormattersList.Items.Add("CodeRush");
			formattersPanel.Children.Add(codeFormattersList);
			host.Children.Add(formattersPanel);

			var line = new Line();
			line.SnapsToDevicePixels = true;
			line.Stroke = SystemColors.ControlDarkBrush;
			line.Stretch = Stretch.Fill;
			line.X1 = 0;
			// With Stretch.Fill, this one-unit line stretches across the panel width as a
			// separator.
			line.X2 = 1;
			line.Margin = new Thickness(0,9,0,5);
			host.Children.Add(line);

			registrationLabel = new Label();
			registrationLabel.Padding = new Thickness(0);
			registrationLabel.Margin = new Thickness(0, 0, 0, 9);
			host.Children.Add(registrationLabel);

			registrationButton = new Button();
			registrationButton.HorizontalAlignment = HorizontalAlignment.Left;
			registrationButton.Padding = new Thickness(10, 0, 10, 0);
			registrationButton.MinWidth = 75;
			registrationButton.MinHeight = 23;
			registrationButton.Click += new RoutedEventHandler(OnRegistration);
			registrationButton.Content = "Registration...";
			host.Children.Add(registrationButton);

			// Reads the package's static settings, so the package must already be initialized when
			// this page is built.
			Init();
		}
		catch (Exception e)
		{
			ExceptionHandler.UnhandledException(e);
		}
	}

	private void OnRegistration(object sender, RoutedEventArgs a)
	{
		try
		{
			ContinuousFormattingPackage.StartRegistration();
			// Refreshes the label and hides the button if registration succeeded.
			InitRegistration();
		}
		catch (Exception e)
		{
			ExceptionHandler.UnhandledException(e);
		}
	}

	protected override void OnClosed(EventArgs a)
	{
		try
		{
			// Reloading from the package drops values that were edited but not applied.
			Init();
		}
		catch (Exception e)
		{
			ExceptionHandler.UnhandledException(e);
		}
	}

	protected override void OnApply(PageApplyEventArgs a)
	{
		try
		{
			Settings newSettings = new Settings();
			// A SelectedIndex of -1 matches no case and keeps the default formatter from Settings.
			switch (codeFormattersList.SelectedIndex)
			{
				case 0:
					newSettings.codeFormatter = CodeFormatter.VisualStudio;
					break;
				case 1:
					newSettings.codeFormatter = CodeFormatter.ReSharper;
					break;
				case 2:
					newSettings.codeFormatter = CodeFormatter.CodeRush;
					break;
			}
			// Non-numeric text makes int.Parse throw, so the error box is shown and nothing is
			// applied, base.OnApply included.
			newSettings.delayBeforeFormatting = int.Parse(delayBox.Text);
			ContinuousFormattingPackage.SetSettings(newSettings);
			base.OnApply(a);
		}
		catch (Exception e)
		{
			ExceptionHandler.UnhandledException(e);
		}
	}

	/// <summary>
	/// Visual Studio hosts this panel as the page content.
	/// </summary>
	protected override UIElement Child
	{
		get
		{
			return host;
		}
	}

	private void Init()
	{
		InitRegistration();
		switch (ContinuousFormattingPackage.GetSettings().codeFormatter)
		{
			case CodeFormatter.VisualStudio:
				codeFormattersList.SelectedIndex = 0;
				break;
			case CodeFormatter.ReSharper:
				codeFormattersList.SelectedIndex = 1;
				break;
			case CodeFormatter.CodeRush:
				codeFormattersList.SelectedIndex = 2;
				break;
		}
		delayBox.Text = ContinuousFormattingPackage.GetSettings().delayBeforeFormatting.ToString();
	}

	void InitRegistration()
	{
		registrationLabel.Content = ContinuousFormattingPackage.GetRegistrationStatus();
		// The button is visible only while the product is unregistered.
		registrationButton.Visibility = ContinuousFormattingPackage.IsRegistered() ? Visibility.Collapsed :
			Visibility.Visible;
	}

	private StackPanel host;

	TextBox delayBox;
	ComboBox codeFormattersList;

	Label registrationLabel;
	Button registrationButton;
}

} // namespace FenreRix.ContinuousFormatting
