/*
 * Registration name and key stored as Base64 text of user-scoped DPAPI ciphertext, in the form
 * produced by Registration.Protect.
 */
namespace FenreRix.ContinuousFormatting
{

public class ProtectedRegistrationInformation
{
	public string name;
	public string key;
}

} // namespace FenreRix.ContinuousFormatting
