// The host's part for the game's first scene, level 0: builds the menu scene in code, runs its frames, prints what
// it shows, then presses a level button and prints the level loaded.
using System;
using UnityEngine;

var camera = new GameObject("Main Camera") { tag = "MainCamera" };
camera.AddComponent<Camera>();
var sound = new GameObject("AudioHandler");
sound.AddComponent<AudioSource>();
sound.AddComponent<AudioHandler>().clips = new AudioClip[40];
var splash = new GameObject("Splash");
var menu = new GameObject("Menu").AddComponent<MenuScript>();
menu.splsh = splash;
var progress = new GameObject("Level 2 (progress)").AddComponent<LockedLevels>();
progress.myType = LockedLevels.UnlockType.Progress;
progress.levelNumber = 2;
var paid = new GameObject("Level 5 (paid)").AddComponent<LockedLevels>();
paid.myType = LockedLevels.UnlockType.Paid;
paid.levelNumber = 5;
new GameObject("Shop").AddComponent<InAppPurchases>();

Host.Run(1);
Console.WriteLine("Splash shown: " + splash.activeSelf);
foreach (var l in new[] { progress, paid })
	Console.WriteLine(l ? "Locked: " + l.name : "Unlocked: " + l.name);
menu.LoadLevelNumber(1);
Host.Frame();
Console.WriteLine("Level loaded: " + Application.loadedLevel + " (" + Application.loadedLevelName + ")");
