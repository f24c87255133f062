// Stand-in for the Android share plugin behind SocialNetworks: there is no share sheet here, so the
// share that the game asks for is printed as one line.
using System;

public static class SocialNetworks
{
	public static void ShareURL(string title, string url)
	{
		Console.WriteLine("ShareURL " + title + " " + url);
	}
}
