// The host's part for the first scene, 1MainMenu: builds the objects the scene holds, runs frames,
// presses the consent button and Play, and prints what happened.
using UnityEngine;
using UnityEngine.SceneManagement;

SceneManager.LoadScene("1MainMenu");
new GameObject("GameManager").AddComponent<GameManager>();
SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
sound.Clips = new[] { new AudioClip { name = "Bg" }, new AudioClip { name = "Btn" } };
GameObject panel = new GameObject("GDPRPanel");
GameObject play = new GameObject("PlayBtn");
play.transform.position = new Vector3(0, -6, 0);
ODD2Screen1 title = new GameObject("ODD2Screen1").AddComponent<ODD2Screen1>();
title.myGDPRPanel = panel;

Host.Step();
Debug.Log("Music: " + sound.Music.clip.name + "; consent panel shown: " + panel.activeSelf);
title.LetsPlay();
Host.Run(1.1f);
Debug.Log("Consent given; panel shown: " + panel.activeSelf + "; PlayBtn at " + play.transform.position);
title.gameObject.SendMessage("LoadNextLevel");
Host.Run(1.1f);
Debug.Log("Active scene: " + SceneManager.GetActiveScene().name);
