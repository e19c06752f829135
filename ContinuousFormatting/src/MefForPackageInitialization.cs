/*
 * MEF-exported listener for interactive text views of any content type. Its static constructor
 * runs the first time MEF creates it and requests the package-proffered service, so Visual Studio
 * loads the package if it is not loaded yet; TextViewCreated does nothing.
 */
using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Utilities;
using Microsoft.VisualStudio.Shell;

namespace FenreRix.ContinuousFormatting
{

[Export(typeof(IWpfTextViewCreationListener))]
[ContentType("any")]
[TextViewRole(PredefinedTextViewRoles.Interactive)]
internal sealed class MefForPackageInitialization : IWpfTextViewCreationListener
{
	static MefForPackageInitialization()
	{
		Package.GetGlobalService(typeof(ServiceForPackageInitialization));
	}

	public void TextViewCreated(IWpfTextView textView)
	{
	}
}

} // namespace FenreRix.ContinuousFormatting
