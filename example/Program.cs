// The start: the first chapter's opening built from the game's classes, with the player walked
// through a body part, a journal entry and a checkpoint. A second run starts from the saved checkpoint.
using System;
using UnityEngine;

public static class Program
{
	public static void Main (string[] args)
	{
		Host.Reset();
		Application.LoadLevel("Act1_1");
		Host.Step();

		Level.Start(Level.PlayerPrefab(), new Vector3(0, 1, 0), new Vector3(0, 2.5f, 30));
		Level.Trigger<PickupBodyPart>("BodyPart", new Vector3(0, 1, 10), 2);
		Level.Trigger<Trigger1>("JournalEntry1", new Vector3(0, 1, 20), 2);
		Level.Checkpoint(1, new Vector3(0, 1, 30));
		Host.Run(1);

		GameObject player = GameObject.Find("AdvancedDemoPlayer(Clone)");
		vp_SimpleHUD hud = player.GetComponent<vp_SimpleHUD>();
		Console.WriteLine("Chapter " + Application.loadedLevel + ", checkpoint " + StartGame.Checkpoint + ": the player starts at " + player.transform.position);
		CharacterController controller = player.GetComponent<CharacterController>();
		while (player.transform.position.z < 34)
		{
			controller.Move(new Vector3(0, 0, 0.1f));
			Host.Step();
		}
		Host.Run(2);

		Console.WriteLine("HUD message: " + hud.message);
		Console.WriteLine("Body parts: " + StaticVariableManager.bodyParts + "/5");
		Console.WriteLine("Journal entry 1 shown: " + (HUDIndicatorManager.showEntry1 == 1));
		Console.WriteLine("Checkpoint saved: " + PlayerPrefs.GetInt("StartGame_Checkpoint"));
	}
}
