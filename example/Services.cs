// Hands the host's options to the service stand-ins (backend, Facebook, analytics, ads, store). The
// device folder keeps the phone's own sessions (the backend's current user, the Facebook sign-in);
// the server file is the backend's data, shared by every device run against it.
using Facebook;
using GoogleMobileAds.Api;
using Parse;
using Soomla.Store.Example;

public partial class Host
{
	partial void ConfigureServices()
	{
		ParseHost.Open(Options.ServerFile, Options.DeviceFolder);
		FacebookHost.Reset();
		FacebookHost.Configure(Options.FacebookUserId, Options.FacebookUserId == null ? null : "token-" + Options.FacebookUserId, Options.FacebookFriends ?? new string[0]);
		FacebookHost.Open(Options.DeviceFolder);
		FlurryManager.Reset();
		InterstitialAd.Reset();
		ExampleWindow.Reset();
	}
}
