// Stand-in for the engine's ad service, which can't run here: ready once initialized; each ad shown is
// counted so a run can tell.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static int shown { get; private set; }

		public static void Initialize(string appId, bool testMode) => initialized = true;

		public static bool isReady() => initialized;

		public static void Show() => shown++;

		internal static void Reset() { initialized = false; shown = 0; }
	}
}
