// The start: boots the game on the engine stand-in, then reads a player's input from standard input a line
// at a time (see Scenes.Play) and prints what the player would see after each. It ends on QuitYes or at the
// end of the input.
using System;
using UnityEngine;

Scenes.Boot();
Console.WriteLine(Scenes.View());
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    if (line.Trim().Length == 0)
    {
        continue;
    }
    Console.WriteLine("> " + line.Trim());
    try
    {
        Scenes.Play(line);
    }
    catch (Exception e)
    {
        Console.WriteLine("cannot do that: " + (e.InnerException ?? e).Message);
    }
    Console.WriteLine(Scenes.View());
}
