// Hands the host's options to the service stand-ins (backend, Facebook, analytics, ads, store).
using System.Linq;
using Facebook;
using GoogleMobileAds.Api;
using Parse;
using Soomla.Store.Example;

public partial class Host
{
	partial void ConfigureServices()
	{
		ParseHost.Reset();
		if (Options.ServerFile != null || Options.DeviceFolder != null) ParseHost.Open(Options.ServerFile, Options.DeviceFolder);
		FacebookHost.Reset();
		FacebookHost.Configure(Options.FacebookUserId, Options.FacebookUserId == null ? null : "token-" + Options.FacebookUserId, Options.FacebookFriends ?? new string[0]);
		FlurryManager.Reset();
		InterstitialAd.Reset();
		ExampleWindow.Reset();
	}
}
