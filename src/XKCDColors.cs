/*
 * Each named colour is built once, when the class loads, from a packed 0xRRGGBB integer.
 */
using UnityEngine;

// Colours by their names in the xkcd colour survey.
public static class XKCDColors
{
	public static readonly Color Amber = XKCDColors.Rgb(0xfeb308);
	public static readonly Color BrightYellow = XKCDColors.Rgb(0xfffd01);
	public static readonly Color BurntRed = XKCDColors.Rgb(0x9f2305);
	public static readonly Color ElectricGreen = XKCDColors.Rgb(0x21fc0d);
	public static readonly Color ElectricLime = XKCDColors.Rgb(0xa8ff04);
	public static readonly Color LightCyan = XKCDColors.Rgb(0xacfffc);
	public static readonly Color LightLightGreen = XKCDColors.Rgb(0xc8ffb0);
	public static readonly Color RadioactiveGreen = XKCDColors.Rgb(0x2cfa1f);
	public static readonly Color SlateGrey = XKCDColors.Rgb(0x59656d);

	private static Color Rgb(int rgb)
	{
		// The shifts pick out each byte, divided by 255 for Unity's 0 to 1 range: Amber 0xfeb308
		// gives red 254 / 255 ≈ 0.996, green 179 / 255 ≈ 0.702, blue 8 / 255 ≈ 0.031.
		return new Color((float)(rgb >> 16 & 255) / 255f, (float)(rgb >> 8 & 255) / 255f, (float)(rgb & 255) / 255f);
	}
}
