using System;
using UnityEngine;

// The start: loads the game's scene, then runs a player's commands from standard input until
// quit, the end of input or Application.Quit.
Scene.Load();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    Commands.Run(line);
}
