/*
 * Shows a fixed message when the molecular model is clicked.
 */
using UnityEngine;

public class Face9 : Face {

	public void RectClick () {
		Game.messageBox.Show("分子の模型だ。","A molecular model.");
	}
}
