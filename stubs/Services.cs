// Stand-ins for the phone services the game talks to: billing (OpenIAB), analytics (Google Analytics),
// the ads-and-achievements manager, and the share sheet. None reaches a server.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Billing stand-in: every purchase answers unpaid and credits nothing.</summary>
public class OpenIABTest : MonoBehaviour
{
	void Refuse(string sku) { Console.WriteLine("billing: " + sku + " not paid"); }
	public void purchaseRemoveAdds() { Refuse("remove_ads"); }
	public void purchaseCoinsPack1() { Refuse("coins_pack1"); }
	public void purchaseCoinsPack2() { Refuse("coins_pack2"); }
	public void purchaseCoinsPack3() { Refuse("coins_pack3"); }
	public void purchaseJemsPack1() { Refuse("jems_pack1"); }
	public void purchaseJemsPack2() { Refuse("jems_pack2"); }
	public void purchaseJemsPack3() { Refuse("jems_pack3"); }
}

/// <summary>The event a successful purchase would raise (0 remove-ads, 1 coins, 2 gems). Billing never
/// raises it here; only a test does.</summary>
public static class OpenIABEventManager
{
	public static Action<int> uiCallBack;
}

/// <summary>Analytics stand-in: sessions and events are recorded and printed, nothing is sent.</summary>
public class GoogleAnalyticsV3 : MonoBehaviour
{
	public int sessions;
	public List<string> events = new List<string>();
	public void StartSession() { sessions++; Console.WriteLine("analytics: session started"); }
	public void LogEvent(EventHitBuilder hit)
	{
		string logged = hit.category + " " + hit.action + (hit.value.HasValue ? " " + hit.value : "");
		events.Add(logged);
		Console.WriteLine("analytics: " + logged);
	}
}

public class EventHitBuilder
{
	internal string category, action;
	internal long? value;
	public EventHitBuilder SetEventCategory(string c) { category = c; return this; }
	public EventHitBuilder SetEventAction(string a) { action = a; return this; }
	public EventHitBuilder SetEventValue(long v) { value = v; return this; }
}

/// <summary>Ads and achievements stand-in, on the object tagged ads_manager: the messages it gets are recorded and printed.</summary>
public class AdsManager : MonoBehaviour
{
	public List<string> received = new List<string>();
	void Receive(string message) { received.Add(message); Console.WriteLine("ads manager: " + message); }
	void unlock_ach(int id) { Receive("unlock_ach " + id); }
	void show_ach() { Receive("show_ach"); }
	void Remove_ads() { Receive("Remove_ads"); }
	void show_leadbolt_ads() { Receive("show_leadbolt_ads"); }
}

/// <summary>Share-sheet stand-in: records the call and prints it.</summary>
public class Share : MonoBehaviour
{
	public int shared;
	public void share_calling() { shared++; Console.WriteLine("share sheet opened"); }
}
