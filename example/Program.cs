using System;
using UnityEngine;

// The start: builds the scene, then reads one command a line until `quit` or the end of input,
// printing the screen after each. PlayerPrefs are saved on quit, as Unity saves them.
var scene = new GameScene();
Console.Write(scene.Screen());
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    Console.WriteLine("> " + line.Trim());
    scene.Command(line);
    Console.Write(scene.Screen());
}
PlayerPrefs.Save();
