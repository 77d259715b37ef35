// A stand-in for the vendor's licence server, which can't be had here: it refuses every key.
namespace OBDEDEX.Licensing
{
	public static class LicenceServer
	{
		public static bool Register(string key)
		{
			return false;
		}
	}
}
