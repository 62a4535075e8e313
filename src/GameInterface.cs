/*
 * Game-screen interface that also brings up the pause button whenever shown.
 */
using UnityEngine;

public class GameInterface : Interface {
	protected override void Show()
	{
		base.Show ();
		Show <PauseButton>( - 1);
	}
}
