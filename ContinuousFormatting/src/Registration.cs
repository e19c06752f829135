/*
 * Verifies registration keys against an embedded public key using KeyProcessor, and converts name
 * and key between plain RegInfo and the encrypted stored form. Verify signals an invalid key by
 * throwing, and every caller catches it.
 */
using System;
using System.Security.Cryptography;
using System.Text;

using KeyProcessor;

namespace FenreRix.ContinuousFormatting
{

internal class Registration
{
	public static void Verify(string registrationKey)
	{
		KeyProcessor.PublicKey publicKey = new KeyProcessor.PublicKey(ConstPublicKey);
		RegistrationKey.Verify(registrationKey, publicKey);
	}

	public static ProtectedRegistrationInformation Protect(RegInfo info)
	{
		return new ProtectedRegistrationInformation()
		{
			name = ProtectString(info.name), key = ProtectString(info.key)
		};
	}

	public static RegInfo Unprotect(ProtectedRegistrationInformation info)
	{
		return new RegInfo(UnprotectString(info.name), UnprotectString(info.key));
	}

	private static string ProtectString(string s)
	{
		// The UTF-16 bytes are encrypted with DPAPI for the current Windows user; Base64 turns the
		// ciphertext into storable text.
		return Convert.ToBase64String(ProtectedData.Protect(Encoding.Unicode.GetBytes(s), null,
			DataProtectionScope.CurrentUser));
	}

	private static string UnprotectString(string s)
	{
		// Reverses ProtectString; it throws on bad Base64 or on data protected under another user,
		// which InitReg catches.
		byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(s), null, DataProtectionScope.CurrentUser);
		return Encoding.Unicode.GetString(data);
	}

	private const string ConstPublicKey = "86907025101042758439854761083131835983820865813953008864832158380451571016647 68735228380217792167348521128742515040117284540138712549685190284673559414030";
}

} // namespace FenreRix.ContinuousFormatting
