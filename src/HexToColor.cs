using System.Globalization;
using UnityEngine;

public static class HexToColorExtension {

	/// <summary>
	/// The catalogue's "RRGGBB" text as an opaque Color; "FF8000" gives (1, 0.5, 0).
	/// </summary>
	public static Color HexToColor(this string hex) {
		float r = int.Parse(hex.Substring(0, 2), NumberStyles.HexNumber) / 255f;
		float g = int.Parse(hex.Substring(2, 2), NumberStyles.HexNumber) / 255f;
		float b = int.Parse(hex.Substring(4, 2), NumberStyles.HexNumber) / 255f;
		return new Color(r, g, b, 1);
	}
}
