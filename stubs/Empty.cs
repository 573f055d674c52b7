// Stand-ins for types of the ad SDK, the particle asset and engine namespaces that the scripts only name or import.
namespace GoogleMobileAds.Api
{
	public class AdRequest { }
	public class AdFailedToLoadEventArgs : System.EventArgs { }
	public class CustomNativeEventArgs : System.EventArgs { }
}

namespace DigitalRuby.PyroParticles
{
	public class FireProjectileScript { }
	public class MeteorSwarmScript { }
}

namespace UnityEngine.SceneManagement { class Placeholder { } }
namespace UnityEngine.Advertisements { class Placeholder { } }
