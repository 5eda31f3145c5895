// The start: plays the host's part (Unity's frames, Android's messages, the player's input) through
// the menu and a first game, and the Android stand-in prints each call the game makes to Android.
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register();
SceneManager.LoadScene(0);
Engine.Frame(0.05f);
Scenes.Click("PlayGameBtn");
Engine.Frame(0.05f);
Scenes.Send("EnemyInformation", Scenes.EnemyTable);
Scenes.Send("AndroidToU3dCallBack", args.Length > 0 ? args[0] : Scenes.Config1);
Scenes.Run(1);
// the guide: move the plane right, then fly into the first enemy, then move right again
Scenes.Drag("hero", 0.5f, -3.5f);
Scenes.FlyInto(Scenes.WaitForEnemy());
Scenes.Run(1);
Scenes.Drag("hero", 0.5f, -3.5f);
Scenes.Run(31);
Scenes.Click("returnBtn");
GameManager gm = GameManager._instance;
Debug.Log($"score {gm.score}, small {gm.smallCount}, middle {gm.middleCount}, big {gm.bigCount}, lives {gm.lifeCount}, played {gm.gameTime:0.0} s");
