// Stand-in for the Facebook SDK's app events: nothing is sent, each event is printed.
using System;
using System.Collections.Generic;
using System.Linq;

public static class FB
{
	public static class AppEvents
	{
		public static void LogPurchase(float Price, string Currency)
		{
			Console.WriteLine("FB purchase: " + Price + " " + Currency);
		}

		public static void LogEvent(string Name, float? valueToSum, Dictionary<string, object> parameters)
		{
			Console.WriteLine("FB event: " + Name + " " + string.Join(", ", parameters.Select(Pair => Pair.Key + "=" + Pair.Value)));
		}
	}
}
