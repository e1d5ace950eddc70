using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's start: does the engine host's part. It builds the scene, runs the first frame, then
/// reads one command a line from standard input (wait S, click [NAME], key KEY, hover NAME,
/// leave NAME, show [NAME], quit); the end of input counts as quit.
/// </summary>
public static class Program
{
	const float FRAME = 0.05f;

	public static void Main ()
	{
		Escena.Construir ();
		Engine.Load ();
		Engine.Frame (FRAME);
		string linea;
		while ((linea = Console.ReadLine ()) != null) {
			string[] partes = linea.Trim ().Split (' ', 2);
			string orden = partes[0], arg = partes.Length > 1 ? partes[1].Trim () : null;
			if (orden == "quit")
				break;
			Ejecutar (orden, arg);
		}
		Engine.Quit ();
	}

	static void Ejecutar (string orden, string arg)
	{
		GameObject go = null;
		if (arg != null && orden != "wait" && orden != "key") {
			go = Engine.Find (arg, false);
			if (go == null || !go.activeInHierarchy) {
				Console.WriteLine ((go == null ? "unknown: " : "inactive: ") + arg);
				return;
			}
		}
		switch (orden) {
		case "wait":
			int frames = (int)Math.Round (double.Parse (arg, CultureInfo.InvariantCulture) / FRAME);
			for (int i = 0; i < frames; i++)
				Engine.Frame (FRAME);
			break;
		case "click":
			// The frame the click lands in, and the next, where the screen shows its effect.
			Engine.Click (go);
			Engine.Frame (FRAME);
			Engine.Frame (FRAME);
			break;
		case "key":
			if (!Enum.TryParse (arg, out KeyCode tecla)) {
				Console.WriteLine ("unknown key: " + arg);
				return;
			}
			Engine.Key (tecla);
			Engine.Frame (FRAME);
			break;
		case "hover":
			Engine.Hover (go);
			break;
		case "leave":
			if (Engine.pointer == go)
				Engine.Hover (null);
			break;
		case "show":
			if (go != null)
				Mostrar (go);
			else
				foreach (GameObject raiz in Engine.objects.ToArray ())
					if (raiz.transform.parent == null && !raiz.prefab && raiz.activeSelf)
						Mostrar (raiz);
			break;
		default:
			Console.WriteLine ("unknown command: " + orden);
			break;
		}
	}

	/// <summary>
	/// One line for each active object under go that shows something: its name, then its text, its
	/// button or toggle state, its image or sprite and colour, its fill, and its scale where it is
	/// not 1.
	/// </summary>
	static void Mostrar (GameObject go)
	{
		var partes = new List<string> ();
		foreach (var c in go.GetComponents<Component> ()) {
			if (c is Text t)
				partes.Add ("text=\"" + t.text.Replace ("\n", "\\n") + "\"" + (t.color.ToString () == "white" ? "" : " color=" + t.color));
			else if (c is TextMesh m)
				partes.Add ("text=\"" + m.text.Replace ("\n", "\\n") + "\"");
			else if (c is Button b)
				partes.Add ("button=" + (b.interactable ? "on" : "off"));
			else if (c is Toggle tg)
				partes.Add ("toggle=" + (tg.isOn ? "on" : "off"));
			else if (c is Image i)
				partes.Add ("image=" + (i.sprite == null ? "none" : i.sprite.name) + " color=" + i.color + " fill=" + i.fillAmount.ToString ("0.###", CultureInfo.InvariantCulture));
			else if (c is SpriteRenderer r)
				partes.Add ("sprite=" + (r.sprite == null ? "none" : r.sprite.name) + " color=" + r.color);
		}
		Vector3 escala = go.transform.localScale;
		if (partes.Count > 0 && (escala.x != 1 || escala.y != 1))
			partes.Add (string.Format (CultureInfo.InvariantCulture, "scale=({0:0.###}, {1:0.###})", escala.x, escala.y));
		if (partes.Count > 0)
			Console.WriteLine (go.name + " " + string.Join (" ", partes));
		foreach (Transform hijo in go.transform)
			if (hijo.gameObject.activeSelf)
				Mostrar (hijo.gameObject);
	}
}
