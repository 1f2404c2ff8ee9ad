/*
 * The start: does the engine's part for the game. It builds the scenes in code (Scenes.cs), loads
 * the main menu on a 480 x 800 screen and reads commands from standard input, one a line:
 * "tap X Y" (a touch, then one second of frames), "wait S" (S seconds of frames), "pause",
 * "resume" and "quit". After each command it prints what the last frame drew.
 */
using System;
using System.Globalization;
using UnityEngine;

Screen.width = 480;
Screen.height = 800;
Scenes.Register();
Application.LoadLevel("MainMenuScene");
Engine.Run(1);
PrintScreen();

string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (word.Length == 0) continue;
    switch (word[0])
    {
        case "tap" when word.Length == 3:
            Engine.Tap(Number(word[1]), Number(word[2]));
            Engine.Run(1);
            break;
        case "wait" when word.Length == 2:
            Engine.Run(Number(word[1]));
            break;
        case "pause":
            Engine.Pause(true);
            break;
        case "resume":
            Engine.Pause(false);
            break;
        case "quit":
            return;
        default:
            Console.WriteLine("commands: tap X Y, wait S, pause, resume, quit");
            continue;
    }
    if (!Engine.quit) PrintScreen();
}

static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

static void PrintScreen()
{
    Console.WriteLine("-- screen --");
    foreach (Engine.Drawn drawn in Engine.screen) Console.WriteLine(drawn);
}
