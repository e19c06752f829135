/*
 * Code-behind for the registration window. Register trims the name and key and closes with
 * DialogResult true only when the name is non-empty and the key passes Registration.Verify.
 * LicenseManager then reads the result through GetRegistrationInformation. The order button opens
 * the ordering web page.
 */
using System;
using System.Diagnostics;
using System.Windows;

namespace FenreRix.ContinuousFormatting
{

public partial class RegistrationDialog : Window
{
	public RegistrationDialog()
	{
		InitializeComponent();
	}

	public RegInfo GetRegistrationInformation()
	{
		return info;
	}

	private void buttonRegister_Click(object sender, RoutedEventArgs a)
	{
		try
		{
			// The field is assigned before validation, so after a rejected attempt it holds the
			// rejected values; LicenseManager reads it only after a true result.
			info = new RegInfo(textBoxName.Text.Trim(), textBoxKey.Text.Trim());

			if (info.name.Length == 0)
			{
				MessageBox.Show("Please enter the name.", "Registration", MessageBoxButton.OK,
					MessageBoxImage.Asterisk);
				return;
			}

			try
			{
				Registration.Verify(info.key);
			}
			catch (Exception verifyError)
			{
				MessageBox.Show(verifyError.Message, "Registration", MessageBoxButton.OK,
					MessageBoxImage.Hand);
				return;
			}
			// Setting DialogResult closes the modal window and makes ShowDialog return true.
			DialogResult = true;
		}
		catch (Exception e)
		{
			ExceptionHandler.UnhandledException(e);
		}
	}

	private void ButtonOrder_Click(object sender, RoutedEventArgs a)
	{
		try
		{
			Process.Start("https://www.formatting-tools.example/continuous-formatting/#registration");
		}
		catch (Exception e)
		{
			ExceptionHandler.UnhandledException(e);
		}
	}

	private RegInfo info;
}

} // namespace FenreRix.ContinuousFormatting
