using UnityEngine;

public enum DefaultIcons
{
	WINGLETS,
	PARACHUTES,
	LANDING_LEG
}

public enum StackIconGrouping
{
	NONE,
	SAME_MODULE,
	SAME_TYPE,
	SYM_COUNTERPARTS
}

// A part's icon in the staging stack.
public class StackIcon : MonoBehaviour
{
	public Part partRef;
	public DefaultIcons icon;
	public Color iconColor = Color.white;

	public void SetIcon(DefaultIcons icon)
	{
		this.icon = icon;
	}

	public void SetIconColor(Color color)
	{
		this.iconColor = color;
	}
}
