// The host's part: loads the levels that Scenes makes, runs the frames, and passes a player's input
// from standard input.
using System;

static class Program
{
	static void Main()
	{
	}
}
