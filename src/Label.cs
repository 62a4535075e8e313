/*
 * Builds a text object under a parent with the labels' font at a set character size; SetText and
 * SetColor then change only the text mesh.
 */
using UnityEngine;

/// <summary>
/// Text object with the labels' font and a material of its own.
/// </summary>
public class Label : MonoBehaviour {
	public TextMesh labelMesh;
	public MeshRenderer meshRenderer;

	public static Label Create(Transform parent, Vector3 position, string text, float size){
		Label label = Utils.Create<Label>(parent, position, "label");
		label.labelMesh = label.gameObject.AddComponent<TextMesh>();
		label.meshRenderer = label.GetComponent<MeshRenderer>();
		label.labelMesh.font = Resources.Load<Font>("Fonts/Label");
		// A copy of the font's material, so fading this label's material colour, as
		// MenuOptionEffect does, leaves other labels unchanged.
		label.meshRenderer.material = new Material(label.labelMesh.font.material);
		label.labelMesh.characterSize = size;
		label.SetText(text);
		return label;
	}

	public void SetText(string text){
		labelMesh.text = text;
	}

	public void SetColor(Color color){
		labelMesh.color = color;
	}
}
