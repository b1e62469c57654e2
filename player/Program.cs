using System;
using System.IO;
using UnityEngine;

// The start: loads scene "MainMenu" and runs the commands read from standard input. Credits,
// settings and records are kept in game.prefs in the current folder.
Scenes.Register();
Host.PrefsFile = Path.GetFullPath("game.prefs");
Player.Run(Console.In, Console.Out);
