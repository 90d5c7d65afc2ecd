using System.Collections.Generic;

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
    return values.Exists(v => v.Key == name);
  }

  // The first value of that name, or null.
  public string GetValue(string name)
  {
    return values.Find(v => v.Key == name).Value;
  }

  public void AddValue(string name, object value)
  {
    values.Add(new KeyValuePair<string, string>(name, value.ToString()));
  }

  public override string ToString()
  {
    string text = name + " {";
    foreach (KeyValuePair<string, string> v in values)
      text += " " + v.Key + " = " + v.Value + ";";
    return text + " }";
  }
}
