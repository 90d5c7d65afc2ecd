// A part module that an animation switches on and off once it has played.
public interface IAnimatedModule
{
	void EnableModule();
	void DisableModule();
	bool ModuleIsActive();
	bool IsSituationValid();
}
