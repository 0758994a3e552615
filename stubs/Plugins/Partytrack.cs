// Stand-in for the Partytrack analytics plug-in: events and payments are reported to no one.
public static class Partytrack
{
	public static void sendEvent(int eventId) { }
	public static void sendPayment(string itemName, int itemNum, string currency, double price) { }
}
