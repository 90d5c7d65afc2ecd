using System;
using System.Globalization;

// A saved value, kept as the text it is written to file as.
public class KSPParseable
{
	public enum Type
	{
		INT,
		FLOAT
	}

	public string value;
	public KSPParseable.Type type;

	public KSPParseable(object value, KSPParseable.Type type)
	{
		this.value = Convert.ToString(value, CultureInfo.InvariantCulture);
		this.type = type;
	}

	public int value_int
	{
		get
		{
			return int.Parse(this.value, CultureInfo.InvariantCulture);
		}
	}

	public float value_float
	{
		get
		{
			return float.Parse(this.value, CultureInfo.InvariantCulture);
		}
	}
}
