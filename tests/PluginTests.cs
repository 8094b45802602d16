/*
 * Checks the Play Games plugin's wrapper types, which need no scene: how a room config holds and
 * releases its native pointer, how the unsupported app-state client refuses calls, and the version
 * constants. A nested PlatformConfiguration subclass with an empty CallDispose lets the base class
 * be built on any pointer.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using GooglePlayGames;
using GooglePlayGames.Native;
using GooglePlayGames.Native.Cwrapper;
using GooglePlayGames.Native.PInvoke;
using Xunit;

// The plugin's jobs, which need no scene.
public class PluginTests
{
	[Fact]
	public void RealtimeRoomConfig_holds_a_pointer_and_releases_it_once()
	{
		// A zero pointer yields no wrapper, while an allocated block is wrapped. A second Dispose
		// must not release the pointer again.
		Assert.Null(RealtimeRoomConfig.FromPointer(IntPtr.Zero));
		IntPtr pointer = Marshal.AllocHGlobal(64);
		RealtimeRoomConfig config = RealtimeRoomConfig.FromPointer(pointer);
		Assert.Equal(pointer, config.SelfPtr().Handle);
		config.Dispose();
		config.Dispose();
		Assert.Equal(1, RealTimeRoomConfig.Released.Count(p => p == pointer));
	}

	[Fact]
	public void UnsupportedAppStateClient_refuses_with_its_message()
	{
		UnsupportedAppStateClient client = new UnsupportedAppStateClient("no cloud save");
		Assert.Equal("no cloud save", Assert.Throws<NotImplementedException>(() => client.LoadState(0, null)).Message);
		Assert.Equal("no cloud save", Assert.Throws<NotImplementedException>(() => client.UpdateState(0, new byte[1], null)).Message);
		// A null message is rejected when the client is built.
		Assert.Throws<ArgumentNullException>(() => new UnsupportedAppStateClient(null));
	}

	class Configuration : PlatformConfiguration
	{
		internal Configuration(IntPtr pointer) : base(pointer) { }

		/// <summary>
		/// Left empty so that pointer 42, which was never allocated, is not passed to any release
		/// call.
		/// </summary>
		protected override void CallDispose(HandleRef selfPointer) { }
	}

	[Fact]
	public void PlatformConfiguration_hands_out_its_pointer_and_the_plugin_names_its_version()
	{
		Assert.Equal(new IntPtr(42), new Configuration(new IntPtr(42)).AsHandle().Handle);
		Assert.Equal((0x911, "0.9.11", 6111000L), (PluginVersion.VersionInt, PluginVersion.VersionString, PluginVersion.MinGmsCoreVersionCode));
	}
}
