/// <summary>
/// Holds the module name "PERSIST" as a compile-time string constant.
/// </summary>
struct Defines
{
	public const string ModuleName = "PERSIST";
}
