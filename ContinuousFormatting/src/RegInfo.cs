/*
 * Plain registration name and key, as entered in the dialog or decrypted from storage.
 */
namespace FenreRix.ContinuousFormatting
{

public class RegInfo
{
	public RegInfo(string name_, string key_)
	{
		name = name_;
		key = key_;
	}

	public string name;
	public string key;
}

} // namespace FenreRix.ContinuousFormatting
