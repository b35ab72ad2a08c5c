using System;
using UnityEngine;

// The host's part: builds the scenes, loads the main menu and runs the frames from typed commands
// until the game quits or the input ends.
Commands.Start();
string line;
while (!Host.finished && (line = Console.ReadLine()) != null)
    Commands.Run(line);
