// Starts the game on the engine stand-in and reads one command a line until the input ends.
using System;

Host.Start ();
Console.WriteLine (Host.Show ());
string line;
while ((line = Console.ReadLine ()) != null) {
	Host.Run (line);
	Console.WriteLine (Host.Show ());
}
