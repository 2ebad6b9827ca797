// Starts the field trip: reads a command a line from standard input and, at the end of the input,
// prints what the screen shows.
using System;

Host host = new Host();
string line;
while ((line = Console.ReadLine()) != null)
	host.Command(line);
Console.Write(host.Show());
