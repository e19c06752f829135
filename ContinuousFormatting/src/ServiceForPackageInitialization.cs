namespace FenreRix.ContinuousFormatting
{

/// <summary>
/// Has no members: requesting it makes Visual Studio load the package that provides it.
/// </summary>
internal class ServiceForPackageInitialization
{
}

} // namespace FenreRix.ContinuousFormatting
