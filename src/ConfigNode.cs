using System.Collections.Generic;
using System.Linq;

public class ConfigNode
{
	public string name;
	public List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();

	public ConfigNode(string name)
	{
		this.name = name;
	}

	public bool HasValue(string name)
	{
		return this.values.Exists(v => v.Key == name);
	}

	// The first value of that name, or null.
	public string GetValue(string name)
	{
		return this.values.Find(v => v.Key == name).Value;
	}

	public void AddValue(string name, object value)
	{
		this.values.Add(new KeyValuePair<string, string>(name, value.ToString()));
	}

	public override string ToString()
	{
		return this.name + " { " + string.Join("; ", this.values.Select(v => v.Key + " = " + v.Value)) + " }";
	}
}
