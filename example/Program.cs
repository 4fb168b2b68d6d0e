// Starts the game as the Unity player would, with the time-server stand-in on this machine,
// then takes the player's commands from standard input, one a line, until the input ends.
using System;

var server = new TimeServer();
OffLineTimer.TimeServerUrl = server.Url;
Scenes.Boot();
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.Write(Commands.Run(line));
}
