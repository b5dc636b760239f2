/*
 * Stand-in for the vendor's licence activation server, which cannot be reached from here. It
 * accepts no key: every activation is refused.
 */
namespace LogicNP
{
	internal static class LicenseServer
	{
		internal static bool Activate(string product, string key)
		{
			return false;
		}
	}
}
