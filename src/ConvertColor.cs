/*
 * Maps 0–255 channel values onto Unity's 0–1 Color range; alpha defaults to fully opaque.
 */
using UnityEngine;

public class ConvertColor {

	public ConvertColor() {}

	public static Color Convert(int r, int g, int b, int a=255){
		return new Color(r / 255.0f, g / 255.0f, b / 255.0f, a / 255.0f);
	}

}
