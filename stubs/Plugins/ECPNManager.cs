// Stand-in for ECPNManager (Easy Cross-Platform Push Notifications plug-in): push notifications need a device and a
// push service, neither of which is here.
using UnityEngine;

public class ECPNManager : MonoBehaviour
{
	/// <summary>
	/// Only logs: no token is requested and none arrives.
	/// </summary>
	public void RequestDeviceToken()
	{
		Debug.Log("ECPNManager: no push service here; no device token requested");
	}
}
