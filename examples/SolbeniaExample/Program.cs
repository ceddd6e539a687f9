// Example of 028 (solbenia): starts the gateway stand-in on a free loopback port (or uses the URL given), logs in,
// prints a quote, buys at market and prints the order's update from the session's poller and the account summary,
// then logs out.
using System;
using System.IO;
using System.Threading;
using solbenia.api;

namespace SolbeniaExample
{
	public static class Program
	{
		private sealed class Printer : OrderUpdateAdapter
		{
			public readonly ManualResetEvent Filled = new ManualResetEvent(false);
			public override void onOrderIssue(Order o) { Console.WriteLine("order issued: " + o); }
			public override void onOrderFill(Order o) { Console.WriteLine("order filled: " + o); Filled.Set(); }
		}

		public static void Main(string[] args)
		{
			SolbeniaGateway.Gateway gateway = null;
			string url = args.Length > 0 ? args[0] : null;
			if (url == null)
			{
				gateway = new SolbeniaGateway.Gateway(SolbeniaGateway.Gateway.FreePort(), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SolbeniaGateway", "gateway.txt"));
				url = "iphs://127.0.0.1:" + gateway.Port;
			}
			Session session = SessionFactory.getSession(url);
			session.start(new LoginRequest("demo", "demo", 0));
			Console.WriteLine("logged in at " + url);
			foreach (Quote q in session.listQuotes()) Console.WriteLine("quote " + q);
			var printer = new Printer();
			session.addOrderUpdateListener(printer);
			long id = session.issueMarketOrder(1, 10000, Order.Operation.BUY, 0, 0);
			Console.WriteLine("market order " + id + " sent");
			printer.Filled.WaitOne(10000);
			Console.WriteLine("summary " + session.getAccountSummary(session.listAccounts()[0].getAccountId()));
			session.close();
			gateway?.Dispose();
		}
	}
}
