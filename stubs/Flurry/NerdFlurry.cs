// Stand-in for the analytics plug-in (Flurry): prints what it was asked.
using System;

public class NerdFlurry
{
	public void StartSession(string apiKey)
	{
		Console.WriteLine("Flurry StartSession(" + apiKey + ")");
	}

	public void LogEvent(string eventName, bool timed)
	{
		Console.WriteLine("Flurry LogEvent(" + eventName + ", " + timed + ")");
	}

	public void EndSession()
	{
		Console.WriteLine("Flurry EndSession()");
	}
}
