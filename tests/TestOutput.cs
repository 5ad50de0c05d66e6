using System;
using System.IO;
using Xunit;

// The scripts keep static state: their tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// What the stand-ins print (analytics hits, opened links, app events) while an action runs.
public static class TestOutput
{
	public static string Of(Action Act)
	{
		TextWriter Console_Out = Console.Out;
		StringWriter Printed = new StringWriter();
		Console.SetOut(Printed);
		try { Act(); }
		finally { Console.SetOut(Console_Out); }
		return Printed.ToString();
	}
}
