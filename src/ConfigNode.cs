/*
 * A tree of named nodes holding ordered name/value string pairs and child nodes. Names may repeat,
 * and lookups take the first match. Contracts save and load through this.
 */
using System.Collections.Generic;
using System.Linq;

public class ConfigNode
{
	public string name;
	public List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
	public List<ConfigNode> nodes = new List<ConfigNode>();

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
		// Values are stored through ToString, so enums are kept by name and numbers in the current
		// culture's format.
		this.values.Add(new KeyValuePair<string, string>(name, value.ToString()));
	}

	public ConfigNode AddNode(string name)
	{
		ConfigNode node = new ConfigNode(name);
		this.nodes.Add(node);
		return node;
	}

	public ConfigNode[] GetNodes(string name)
	{
		return this.nodes.FindAll(n => n.name == name).ToArray();
	}

	public override string ToString()
	{
		// A node A with x = 1 and an empty child B prints as "A { x = 1; B {  } }".
		return this.name + " { " + string.Join("; ", this.values.Select(v => v.Key + " = " + v.Value).Concat(this.nodes.Select(n => n.ToString()))) + " }";
	}
}
